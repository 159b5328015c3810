// Stand-in for the Unity UI text element: holds the text shown.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}
}
