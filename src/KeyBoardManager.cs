/*
 * Drives the on-screen keyboard as a lazily created singleton wrapped around a UIInputDralaVik
 * field. GetInstance finds an existing manager or instantiates "Prefab/KeyBoardPrefab" under the
 * UIRoot, and on every call activates it and shows KeyBoardBlackBg. Keys push text through
 * valueText and call DoShift, DoSymbol, DoBackspace or DoEnter. _valueText mirrors the field after
 * each edit, and DoEnter passes it to the Enter callback, then destroys the keyboard and hides the
 * background.
 */
using UnityEngine;

public class KeyBoardManager : MonoBehaviour {

    public UIInputDralaVik inputField;
    public GameObject obj_ABC_Area;
    public GameObject obj_abc_Area;
    public GameObject obj_Sym_Area;
    public GameObject obj_Shift;
    public GameObject obj_Backspace_abc;
    public GameObject obj_Backspace_sym;
    /// <summary>
    /// Close sets this to null, so the next GetInstance builds a fresh keyboard.
    /// </summary>
    public static KeyBoardManager instance;
    private OnDelegateString _onDelegate;

    public static KeyBoardManager GetInstance()
    {
        if(instance == null)
        {
            instance = GameObject.FindObjectOfType<KeyBoardManager>();
            if (instance == null)
            {
                GameObject obj = Resources.Load("Prefab/KeyBoardPrefab") as GameObject;
                GameObject go = (GameObject)GameObject.Instantiate(obj, Vector3.zero, Quaternion.identity);
                go.transform.parent = GameObject.FindObjectOfType<UIRoot>().transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;

                instance = go.GetComponent<KeyBoardManager>();
            }
        }
        // Activation and the background run on every call, so even setting one property through
        // GetInstance reopens the keyboard.
        instance.gameObject.SetActive(true);
        KeyBoardBlackBg.Show();
        return instance;
    }

    void Awake()
    {
        // Awake needs inputField assigned; a double-click on the field re-selects it through
        // OnSelectEvent.
        UIEventListener.Get(inputField.gameObject).onDoubleClick += onDoubleClick;
    }

    void onDoubleClick(GameObject obj)
    {
        inputField.OnSelectEvent();
    }

    public void SetEnterCallback(OnDelegateString ondelegate)
    {
        _onDelegate = ondelegate;
    }

    public void SetLocalScale(Vector3 scale)
    {
        transform.localScale = scale;
    }
    public void SetLocalPosition(Vector3 position)
    {
        transform.localPosition = position;
    }

    public void SetValue(string str)
    {
        Debug.Log("Value length " + (str == null ? 0 : str.Length));
    }

    /// <summary>
    /// 30 is the fallback character limit; maxCount has only a setter, which maps zero or negative
    /// values to 30.
    /// </summary>
    private int _maxCount = 30;
    public int maxCount
    {
        set
        {
            _maxCount = value;
            if(_maxCount <= 0)
            {
                _maxCount = 30;
            }
        }
    }

    private string _valueText;
    public string valueText
    {
        get{return _valueText;}

        set 
        { 
            // The key text is inserted at the field's caret, and _valueText then reads the whole
            // value, so the getter returns the full text rather than the last key.
            inputField.Insert(value);
            _valueText = inputField.value;

            
        }
    }

    public string defaultValue
    {
        set
        {
            // Replaces the content, moves the caret to the end through SelectedAll, then applies
            // the current _maxCount as characterLimit.
            _valueText = value;
            if (!string.IsNullOrEmpty(_valueText))
            {
                SetValue(_valueText);
            }

            inputField.value = _valueText;

            SelectedAll();
            inputField.characterLimit = _maxCount;
        }
    }

    public void SelectedAll()
    {
        inputField.isSelected = true;
        // Start and end both equal the length, so nothing is highlighted; the caret just sits
        // after the last character.
        inputField.selectionStart = inputField.value.Length;
        inputField.selectionEnd = inputField.value.Length;
       
    }

    public void DoBackspace()
    {
        // A synthetic Backspace key event is fed to the field so that its own deletion logic runs;
        // this is skipped when the mirrored text is empty.
        if (!string.IsNullOrEmpty(_valueText))
        {
            Event k = new Event();
            k.keyCode = KeyCode.Backspace;
            inputField.ProcessEvent(k);
        }

        _valueText = inputField.value;
    }

    public void DoShift()
    {
        // Flips both letter areas, so when one is shown and the other hidden they trade places.
        obj_abc_Area.SetActive(!obj_abc_Area.activeSelf);
        obj_ABC_Area.SetActive(!obj_ABC_Area.activeSelf);
    }

    public void DoEnter()
    {
        // Only the length is logged, not the content.
        Debug.Log("Enter String length " + (_valueText == null ? 0 : _valueText.Length));
        if (_onDelegate != null)
        {
            _onDelegate(_valueText);
        }
        // Cleared after the callback, so the callback still receives the final text.
        _valueText = string.Empty;
        Close();
    }

    public void DoLanguage()
    {

    }

    public void DoSymbol()
    {
        // Symbol mode hides both letter areas and Shift and swaps in the symbol backspace key;
        // leaving it always returns to the lowercase area.
        if (obj_Sym_Area.activeSelf)
        {
            obj_abc_Area.SetActive(true);
            obj_ABC_Area.SetActive(false);
            obj_Sym_Area.SetActive(false);
            obj_Shift.SetActive(true);
            obj_Backspace_abc.SetActive(true);
            obj_Backspace_sym.SetActive(false);
        }
        else
        {
            obj_abc_Area.SetActive(false);
            obj_ABC_Area.SetActive(false);
            obj_Sym_Area.SetActive(true);
            obj_Shift.SetActive(false);
            obj_Backspace_abc.SetActive(false);
            obj_Backspace_sym.SetActive(true);
        }

    }


    public void DoVoice()
    {

    }

    /// <summary>
    /// Destroys the keyboard rather than pooling it as the background does; it dereferences
    /// instance, so it needs an open keyboard.
    /// </summary>
    public static void Close()
    {
        instance.gameObject.SetActive(false);
        Destroy(instance.gameObject);

        instance = null;
        KeyBoardBlackBg.Close();
    }
}
