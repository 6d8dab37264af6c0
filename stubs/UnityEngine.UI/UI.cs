// Stand-ins for Unity's UI components. They are not Unity's UI: they hold what the scripts set, and the
// example host prints the texts as the screen.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic { }

    public class Toggle : Behaviour
    {
        public bool isOn;

        /// <summary>What a click on the toggle does.</summary>
        public void OnPointerClick() { isOn = !isOn; }
    }

    public class ToggleGroup : Behaviour { }
}
