/*
 * A single category tab holds the category it stands for and tints its label while hovered or
 * pressed. It also sizes its label, highlight sprite and collider from the length of the tab name.
 */
using UnityEngine;

public class LiveListMenuTabItem : MonoBehaviour
{
    public UILabel mTabLabel;

    public UISprite mTabCheckedUISprite;
    public BoxCollider mBoxCollider;

    

    private MovieCategoryModel mMovieCategoryModel;

    public MovieCategoryModel MovieCategoryModel
    {
        get { return mMovieCategoryModel; }
        set { mMovieCategoryModel = value; }
    }

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(gameObject).onHover = onHover;
        UIEventListener.Get(gameObject).onPress = onPress;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void onHover(GameObject obj, bool isHover)
    {
        Debug.Log("onHover");
        if (isHover)
        {
            // Hover and press set the same tint and both reset to white, so releasing a press
            // while still over the tab shows white until the next hover event.
            mTabLabel.color = new Color(1f, 0.41f, 0.41f);
        }
        else
        {
            mTabLabel.color = Color.white;
        }
    }

    void onPress(GameObject gameObject, bool isPressed)
    {
        Debug.Log("onPress");
        if (isPressed)
        {
            mTabLabel.color = new Color(1f, 0.41f, 0.41f);
        }
        else
        {
            mTabLabel.color = Color.white;
        }
    }

    public void setTabLabel(ref int width,string tabName)
    {
        // Width is the character count times 10 for cn or times 5 for en, plus 8; "Drama" in en
        // gives 5*5+8=33. For any other language, width keeps the value passed in.
        int lenBool = tabName.Length;
        string language = Constant.getLanguage();
        if (language.Equals("cn"))
        {
            width = lenBool * 10 + 8;
        }
        else if (language.Equals("en"))
        {
            width = lenBool * 5 + 8;
        }

        mTabLabel.width = width;
        mTabCheckedUISprite.width = width;
        mBoxCollider.size =new Vector3(width,14,1);
        mTabLabel.text = tabName;
    }
}
