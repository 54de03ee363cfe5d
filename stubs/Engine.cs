// Stand-in for the game's engine: the members that the mod calls, as plain values.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextAnchor { MiddleLeft }

    public struct Color
    {
        /// <summary>
        /// Ignores its arguments, unlike Unity's Color, which stores r, g, b and a, so white here
        /// carries nothing.
        /// </summary>
        public Color(float r, float g, float b, float a) { }

        public static Color white => new Color(1f, 1f, 1f, 1f);
    }
}

namespace UnityEngine.UIElements
{
    public enum Position { Absolute }

    public sealed class Style
    {
        public Position position;
        public float? top, bottom, right;
        public float width, height, paddingLeft, paddingRight, fontSize;
        public TextAnchor unityTextAlign;
        public Color backgroundColor, color;
    }

    public class VisualElement
    {
        public Style style { get; } = new Style();

        public List<VisualElement> Children { get; } = new List<VisualElement>();

        public void Add(VisualElement child) => Children.Add(child);
    }

    public sealed class Label : VisualElement
    {
        public string text;

        public Label(string text) => this.text = text;
    }

    public sealed class UIDocument
    {
        public VisualElement rootVisualElement { get; } = new VisualElement();
    }
}
