// Stand-in for the game engine's UI (UnityEngine.UI), which can't be had here: a text, a slider and,
// for the host, a button that runs what its onClick holds.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Slider : Component
    {
        float valor;

        /// <summary>Kept between 0 and 1.</summary>
        public float value
        {
            get => valor;
            set => valor = Mathf.Clamp01(value);
        }
    }

    public class Button : Component
    {
        public Action onClick;
    }
}
