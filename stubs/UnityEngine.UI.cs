// Stand-in for Unity's UI (UnityEngine.UI): the components the scripts hold.
namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text;
	}

	public class Button : Behaviour {
	}

	public class Slider : Behaviour {
	}
}
