// Stand-in for NGUI's text field under the name the project's keyboard uses (UIInputDralaVik, NGUI's
// UIInput renamed), written from how KeyBoardManager calls it. Not NGUI's code: it holds the text, the
// caret and the selection, inserts at the caret, deletes with Backspace and keeps to characterLimit;
// nothing is drawn.
using System;
using UnityEngine;

public class UIInputDralaVik : MonoBehaviour
{
    string text = "";
    public int characterLimit;
    public bool isSelected;
    public int selectionStart;
    public int selectionEnd;

    public string value
    {
        get { return text; }
        set
        {
            text = value ?? "";
            if (characterLimit > 0 && text.Length > characterLimit) text = text.Substring(0, characterLimit);
            selectionStart = Math.Min(selectionStart, text.Length);
            selectionEnd = Math.Min(selectionEnd, text.Length);
        }
    }

    /// <summary>Puts the text in place of the selection (at the caret when nothing is selected).</summary>
    public void Insert(string s)
    {
        int start = Math.Min(selectionStart, selectionEnd), end = Math.Max(selectionStart, selectionEnd);
        string inserted = s ?? "";
        if (characterLimit > 0) inserted = inserted.Substring(0, Math.Max(0, Math.Min(inserted.Length, characterLimit - (text.Length - (end - start)))));
        text = text.Substring(0, start) + inserted + text.Substring(end);
        selectionStart = selectionEnd = start + inserted.Length;
    }

    /// <summary>Backspace deletes the selection or the character before the caret; other keys are ignored.</summary>
    public bool ProcessEvent(Event ev)
    {
        if (ev.keyCode != KeyCode.Backspace) return false;
        int start = Math.Min(selectionStart, selectionEnd), end = Math.Max(selectionStart, selectionEnd);
        if (start == end && start > 0) start--;
        text = text.Substring(0, start) + text.Substring(end);
        selectionStart = selectionEnd = start;
        return true;
    }

    /// <summary>Selects the field, with the caret at the end of its text.</summary>
    public void OnSelectEvent()
    {
        isSelected = true;
        selectionStart = selectionEnd = text.Length;
    }
}
