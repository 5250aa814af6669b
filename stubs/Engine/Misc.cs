// Stand-in for smaller parts of the Unity engine: immediate-mode GUI (GUI, GUIText), UnityException,
// the script attributes ExecuteInEditMode, Range and RequireComponent, and UnityEngine.UI.Text.
// Nothing is drawn; a GUI button is clicked when the host or a test names it. Not Unity's code.
using System;

namespace UnityEngine
{
    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }

    public static class GUI
    {
        public static void DrawTexture(Rect position, Texture image) { }
        /// <summary>The text of the button clicked during the next frame's OnGUI.</summary>
        public static string clicked;

        public static bool Button(Rect position, string text) { return text == clicked; }
    }

    public class GUIText : Behaviour
    {
        [SerializeField] string shown = "";
        [SerializeField] Vector2 offset;

        public string text { get { return shown; } set { shown = value; } }
        public Vector2 pixelOffset { get { return offset; } set { offset = value; } }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public readonly float min, max;
        public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type requiredType;
        public RequireComponent(Type requiredComponent) { requiredType = requiredComponent; }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        [SerializeField] string m_Text = "";
        public virtual string text { get { return m_Text; } set { m_Text = value; } }
    }
}
