/*
 * Each on-screen key carries this component, and its code_value, or the GameObject's name when
 * that is blank, decides what a click does. Hover raises and darkens the child "Sprite" with a
 * tween and shows the "Sprite/spBg" highlight; press tints that highlight. Clicks go to
 * KeyBoardManager: special names from SpecialCodeValue trigger DoEnter, DoShift, DoSymbol and the
 * like, and other keys insert their value, or a space, through valueText. Backspace deletes only
 * through press timing in Update.
 */
using UnityEngine;
using System.Collections;

public class InputMono : MonoBehaviour {

    private Transform tran;
    private Vector3 _vec3;
    private Color color;
    private bool _isPressed = false;
    public string code_value = string.Empty;
    private UISprite symSprite;
    private UISprite bgHighLight;
    private UISprite sprite;
    private float countTime;
    public float offsetX = -2f;
    public float offSetY = 2f;
    public float offSetZ = -10f;
    void Awake()
    {
        // Awake needs a child named "Sprite" with a UISprite and a grandchild "Sprite/spBg"; if
        // either is missing, a lookup here fails.
        tran = transform.FindChild("Sprite").transform;
        sprite = tran.GetComponent<UISprite>();
        color = sprite.color;
        // Leaving code_value blank makes the object's name the key value, so a key named "a" types
        // "a" and one named "Enter" acts as Enter.
        if (string.IsNullOrEmpty(code_value))
        {
            code_value = this.name;
        }
        // symSprite is the same "Sprite" UISprite as sprite; it is fetched only for the Shift key,
        // so on other keys it stays null.
        if(code_value == SpecialCodeValue.shift)
        {
            symSprite = transform.FindChild("Sprite").GetComponent<UISprite>();
        }
        // The rest position is captured once so that hover-out tweens return here.
        _vec3 = tran.localPosition;
        bgHighLight = transform.FindChild("Sprite/spBg").GetComponent<UISprite>();
    }

	void Start () 
    {
        UIEventListener.Get(gameObject).onHover += onhover;
        UIEventListener.Get(gameObject).onClick += onClick;
        UIEventListener.Get(gameObject).onPress += onPress;
    }

    void Update()
    {
        // onPress sets countTime to 0.3, so the first Update after a press reaches the threshold
        // at once and deletes a character. Holding then deletes one every 0.3 s, so a 1 s hold
        // removes about four characters (at 0, 0.3, 0.6 and 0.9 s).
        if(code_value == SpecialCodeValue.Backspace && _isPressed)
        {
            countTime += Time.deltaTime;
            if(countTime >= 0.3f)
            {
                countTime = 0;
                KeyBoardManager.GetInstance().DoBackspace();
            }
        }
    }

    void onhover(GameObject go, bool isOver)
    {
        if (isOver)
        {
            // Depth 4 draws the hovered key above keys at depth 3; the value is restored on
            // hover-out.
            sprite.depth = 4;
            sprite.color = new Color(58f / 255, 58f / 255, 58f / 255, 1f);
            if (bgHighLight != null) bgHighLight.gameObject.SetActive(true);
            // Over 0.2 s the sprite moves from its rest position by (offsetX, offSetY, offSetZ),
            // by default (-2, 2, -10).
            TweenPosition.Begin(tran.gameObject, 0.2f, new Vector3(_vec3.x + offsetX, _vec3.y + offSetY, _vec3.z + offSetZ));
            
        }
        else
        {
            bgHighLight.gameObject.SetActive(false);
            sprite.depth = 3;
            sprite.color = Color.white;
            TweenPosition.Begin(tran.gameObject, 0.2f, _vec3);
        }
    }

    void onPress(GameObject obj, bool isPressed)
    {
        _isPressed = isPressed;
        // Reset on both press and release; Update explains why it starts at 0.3 rather than 0.
        countTime = 0.3f;
        if (isPressed)
        {
            TweenColor.Begin(bgHighLight.gameObject, 0.1f, new Color(182f / 255, 182f / 255, 182f / 255, 1f));
            
        }
        else
        {
            TweenColor.Begin(bgHighLight.gameObject, 0.1f, Color.white);
        }
    }

    void onClick(GameObject obj)
    {
        StartCoroutine(ColorChange(0.3f));
        // Only special key names are logged; ordinary characters appear as "*", so typed text does
        // not reach the log.
        Debug.LogWarning("code_value:" + (SpecialCodeValue.isSpecialString(code_value) ? code_value : "*"));
        // Backspace matches this branch but does nothing on click; its deletion comes from the
        // press timer in Update.
        if (SpecialCodeValue.isSpecialString(code_value))
        {
            //点击特殊的功能 系统按键
            if (code_value.Equals(SpecialCodeValue.Backspace))
            {
                //回退
            }
            else if (code_value.Equals(SpecialCodeValue.Enter))
            {
                //回车键
                KeyBoardManager.GetInstance().DoEnter();
            }
            else if (code_value.Equals(SpecialCodeValue.language))
            {
                //语言输入切换键
                KeyBoardManager.GetInstance().DoLanguage();
            }
            else if (code_value.Equals(SpecialCodeValue.shift))
            {
                //Shift键(上下切换)
                KeyBoardManager.GetInstance().DoShift();
                // Flips the Shift icon between "shift" and "shift_press" to track the letter-case
                // toggle done by DoShift.
                symSprite.spriteName = (symSprite.spriteName.Equals("shift")) ? "shift_press" : "shift";
            }
            else if (code_value.Equals(SpecialCodeValue.symbol))
            {
                //Symbol符号键
                KeyBoardManager.GetInstance().DoSymbol();
            }
            else if (code_value.Equals(SpecialCodeValue.voice))
            {
                //语音输入键
                KeyBoardManager.GetInstance().DoVoice();
            }
        }
        else
        {
            // Space is not in the special list, so it reaches this branch and is mapped to a
            // literal space character.
            if (code_value.Equals(SpecialCodeValue.space))
            {
                KeyBoardManager.GetInstance().valueText = " ";
            }
            else
            {
                KeyBoardManager.GetInstance().valueText = code_value;
            }
            
        }
    }
    /// <summary>
    /// Waits dua seconds and then ends without further action.
    /// </summary>
    IEnumerator ColorChange(float dua)
    {
        yield return new WaitForSeconds(dua);
    }
}
