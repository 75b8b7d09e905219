// Stand-in for the Unity engine's UI text: it holds the string that would be drawn.
namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}
}
