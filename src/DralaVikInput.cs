/*
 * Tapping this widget opens the shared on-screen keyboard through KeyBoardManager.GetInstance. It
 * preloads the keyboard with either nothing or the current text and registers SetLabelText as the
 * Enter callback. When the keyboard submits, SetLabelText stores the text, forwards it to
 * onCallBack and shows it on the label, masked with asterisks in Password mode. The text property
 * goes through the same path, so setting it from code also fires onCallBack.
 */
using UnityEngine;

public class DralaVikInput : MonoBehaviour {

    public UILabel label;
    public DefaultTextType defaultTextType;
    public InputType inputType;
    public Vector3 keyBoardScale = Vector3.one;
    public Vector3 keyBoardPos = Vector3.one;
    public int maxCount;
    KeyBoardManager keyboard;
    public OnPicoInputDelegate onCallBack;

    private string _text = "New Label";
    public string text
    {
        get { return _text; }
        set
        {
            _text = value;
            SetLabelText(_text);
        }
    }

    void Start()
    {
        UIEventListener.Get(gameObject).onClick += OnClick;
    }

    void OnClick(GameObject obj)
    {
        KeyBoardManager.GetInstance().SetEnterCallback(new OnDelegateString(SetLabelText));
        // Default mode always opens an empty keyboard; LabText mode resumes editing from the
        // current text.
        if (defaultTextType == DefaultTextType.Default)
        {
            KeyBoardManager.GetInstance().defaultValue = string.Empty;
        }
        else
        {
            KeyBoardManager.GetInstance().defaultValue = string.IsNullOrEmpty(_text) ? string.Empty : _text;
        }

        KeyBoardManager.GetInstance().SetLocalScale(keyBoardScale);
        KeyBoardManager.GetInstance().SetLocalPosition(keyBoardPos);
        // The manager turns a zero or negative maxCount back into its fallback of 30.
        KeyBoardManager.GetInstance().maxCount = maxCount;
    }

    void SetLabelText(string str)
    {
        // Null or empty input is ignored here, so the label and callback stay as they were.
        // Assigning text = "" still clears _text through the setter, but the label keeps its old
        // content.
        if (!string.IsNullOrEmpty(str))
        {
            Debug.LogError(inputType == InputType.Standard ? str : SetTextStar(str));
            _text = str;

            if (onCallBack != null)
            {
                Debug.LogError("onCallBack 不是空");
                onCallBack(_text);
            }

            if (label != null)
            {
                if (inputType == InputType.Standard)
                {
                    label.text = str;
                }
                else
                {
                    label.text = SetTextStar(str);
                }
            }
            else
            {
                Debug.LogError("Label is null !");
            }
        }
    }

    /// <summary>
    /// Builds one asterisk per character, so "abc" becomes "***": the mask hides the content but
    /// not the length.
    /// </summary>
    string SetTextStar(string str)
    {
        string resultStr = string.Empty; ;
        for (int i = 0; i < str.Length; i++)
        {
            resultStr += "*";
        }

        return resultStr;
    }

    public enum DefaultTextType
    {
        Default,
        LabText,
    }
    public enum InputType
    {
        Standard,
        Password,
    }
}
