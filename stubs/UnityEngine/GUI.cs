// Stand-in for Unity's immediate-mode GUI as the developer test scenes use it: GUI.Button
// records its label for the host's screen and is "pressed" when the host's gui command names it.
namespace UnityEngine
{
    public static class GUI
    {
        public static bool Button(Rect position, string text)
        {
            Engine.GuiButtonsThisFrame.Add(text);
            return Engine.PendingGuiClick == text;
        }
    }

    public class GUIContent
    {
        public string text;
        public GUIContent(string text) { this.text = text; }
    }

    /// <summary>The system clipboard of the machine is not used: Copy keeps the text here.</summary>
    public class TextEditor
    {
        public static string clipboard = "";
        public GUIContent content = new GUIContent("");
        public void OnFocus() { }
        public void Copy() { clipboard = content.text; }
    }
}
