// Stand-in for the Unity engine: the UI components, as plain state holders of what the scripts set and read.
// The host does what a click does by calling the method a button is wired to (example/).
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
        public Color color = new Color(0, 0, 0);
    }

    public class Image : MonoBehaviour
    {
        public Color color = new Color(1, 1, 1);
        public float fillAmount = 1;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Toggle : MonoBehaviour
    {
        /// <summary>
        /// A plain field: setting it calls nothing, unlike Unity's Toggle, whose isOn setter fires
        /// onValueChanged.
        /// </summary>
        public bool isOn;
        public bool interactable = true;
    }

    public class Scrollbar : MonoBehaviour
    {
        float raw;
        public bool interactable = true;
        public int numberOfSteps;

        /// <summary>From 0 to 1; snapped to numberOfSteps when that is set.</summary>
        public float value
        {
            get { return numberOfSteps > 1 ? (float)Math.Round(raw * (numberOfSteps - 1)) / (numberOfSteps - 1) : raw; }
            set { raw = Math.Clamp(value, 0f, 1f); }
        }
    }

    public class Dropdown : MonoBehaviour
    {
        public List<string> options = new List<string>();
        public int value;

        public void ClearOptions() { options = new List<string>(); }
        public void AddOptions(List<string> options) { this.options.AddRange(options); }
    }
}
