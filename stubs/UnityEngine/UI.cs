// Stand-in for the Unity engine: the UI components (UnityEngine.UI) the scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = string.Empty;
        public Font font { get; set; }
        public int fontSize { get; set; } = 14;
        public Color color { get; set; } = Color.white;
    }

    public class Image : Behaviour
    {
        private Sprite overriding;
        private float fill = 1f;

        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;

        // As in Unity, reads the sprite shown: the override if one is set, else the sprite.
        public Sprite overrideSprite
        {
            get { return overriding != null ? overriding : sprite; }
            set { overriding = value; }
        }

        public float fillAmount
        {
            get { return fill; }
            set { fill = Mathf.Clamp01(value); }
        }

        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public class Button : Behaviour
    {
        private Image targetImage;

        // The Image on the same object unless one is set.
        public Image image
        {
            get { return targetImage != null ? targetImage : GetComponent<Image>(); }
            set { targetImage = value; }
        }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            private readonly List<Action> listeners = new List<Action>();

            public void AddListener(Action call) { listeners.Add(call); }

            // Calls the listeners in the order added; one that throws is reported and the rest still run.
            public void Invoke()
            {
                foreach (Action call in listeners.ToArray())
                {
                    try
                    {
                        call();
                    }
                    catch (Exception e)
                    {
                        Host.Report(e, "a click listener");
                    }
                }
            }
        }
    }

    public class InputField : Behaviour
    {
        public string text { get; set; } = string.Empty;
    }

    public class Slider : Behaviour
    {
        public float value { get; set; }
    }
}
