/*
 * One entry in the left category column, holding its display name, a UIToggle for selection and a
 * hover highlight. Pressing it selects it, which writes its Index to
 * MovieData._CatorygData.Left_index, resets Sub_index to 0 and raises the static
 * onMovieCategoryChange with this entry. Toggle changes restyle the label and show or hide the
 * highlight, while hover restyles only unselected entries. While enabled, it follows
 * MenuColliderCheckView.onMenuShowOrClose to swap the highlight's sprite.
 */
using LitJson;
using System;
using UnityEngine;

public class MovieCategory : MonoBehaviour
{

    public UILabel mName;
    public GameObject hoverSprite;

    private UILocalize mLocalize;
    public UIToggle mToggle;

    Color NormalColor = new Color(0.7019608f, 0.7019608f, 0.7019608f);

    public Category _Category { get; set; }

    public string Cid { get; set; }

    public JsonData SubCids { get; set; }

    public string VideoType { get; set; }

    /// <summary>
    /// Index identifies the entry in selection lookups; Ref is its position in the grid.
    /// </summary>
    public int Index { get; set; }

    public int Ref { get; set; }

    void Awake()
    {
        mLocalize = GetComponent<UILocalize>();
        UIEventListener.Get(gameObject).onPress = new UIEventListener.BoolDelegate(onPress);
        UIEventListener.Get(gameObject).onHover = new UIEventListener.BoolDelegate(onHover);

        mToggle.onChange.Add(new EventDelegate(OnChange));
    }

    void Start()
    {
    }

    void OnEnable()
    {
        MenuColliderCheckView.onMenuShowOrClose += onMenuShowOrClose;
    }

    void OnDisable()
    {
        MenuColliderCheckView.onMenuShowOrClose -= onMenuShowOrClose;
    }
    public void SetName(string value)
    {
        mName.text = value;
    }

    public void SetSelect(bool bl)
    {
        mToggle.value = bl;
        if(bl)
            SingletonForInstance<MovieData>.Instance._CatorygData.Left_index = Index;
    }

    public static Action<MovieCategory> onMovieCategoryChange;
    public static Action<MovieCategory> onMovieCategoryBack;
    /// <summary>
    /// Ignored for the selected entry, so hovering never overrides the selected style set in
    /// OnChange; a hovered label is also moved to z -20.
    /// </summary>
    void onHover(GameObject go, bool state)
    {
        if (mToggle.value == true)
        {
            return;
        }
        mName.fontStyle = state ? FontStyle.Bold : FontStyle.Normal;
        mName.color = state ? Color.white : NormalColor;
        mName.transform.localPosition = state ? new Vector3(0,0,-20) : Vector3.zero;
    }
    void onPress(GameObject go, bool state)
    {
        if (state)
        {
            SetSelect(true);
            SingletonForInstance<MovieData>.Instance._CatorygData.Sub_index = 0;
            if (onMovieCategoryChange != null)
            {
                onMovieCategoryChange(this);
            }
        }
    }
    public void MovieCategoryBack()
    {
        if (onMovieCategoryBack != null)
        {
            onMovieCategoryBack(this);
        }
    }

    void OnChange()
    {
        hoverSprite.gameObject.SetActive(mToggle.value);
        mName.fontStyle = mToggle.value ? FontStyle.Bold : FontStyle.Normal;
        mName.color = mToggle.value ? Color.white : NormalColor;
    }

    /// <summary>
    /// Only an active highlight changes: it shows bg_list2 while the menu is shown and bg_list1
    /// when it closes.
    /// </summary>
    void onMenuShowOrClose(bool isShow)
    {
        if (hoverSprite.activeSelf)
        {
            hoverSprite.GetComponent<UISprite>().spriteName = isShow ? "bg_list2" : "bg_list1";
        }
    }
}
