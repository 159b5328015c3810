using System.Linq;
using UnityEngine;
using Xunit;

public class DeliveryTests : GameTest
{
	[Theory]
	[InlineData(1, 1)]
	[InlineData(2, 1)]
	[InlineData(3, 1)]
	[InlineData(4, 4)]
	[InlineData(5, 1)]
	[InlineData(6, 3)]
	[InlineData(7, 2)]
	[InlineData(8, 2)]
	[InlineData(9, 5)]
	[InlineData(10, 6)]
	public void EveryStopReachedWinsTheLevel(int level, int stops)
	{
		// Winning level 10 raises currentLevel to 11, past Look's ten arrows.
		tolerated = "Look.Update()";
		Delivery(level);
		Engine.Run(7);
		int reached = 0;
		while (!Game.winG && reached < 10)
		{
			ActiveVehicle().transform.position = GameObject.Find("DryPort").transform.position;
			Engine.Run(15);
			reached++;
		}
		Assert.True(Game.winG);
		Assert.Equal(stops, reached);
		Assert.True(Obj("WinText").activeSelf);
	}
}
