/*
 * Drives a confirm dialog with up to two buttons. Set fills one of two text labels, stores the
 * result callback and shows the buttons. A click hides the dialog through WingConfirmManager, then
 * passes 0 for confirm or 1 for cancel to that callback. Hovering a button lifts it and shows its
 * "rect" child.
 */
using UnityEngine;

public class ConfirmScreen : MonoBehaviour
{
    /// <summary>
    /// Static, so every ConfirmScreen shares one callback, and each Set call replaces the previous
    /// one.
    /// </summary>
    public static System.Action<int> ConfirmAct;
    public GameObject ConfirmBtn;
    public GameObject CancelBtn;

    /// <summary>
    /// 以下两个字段，用于PlayerMain单个文件播放“是否继续播放”的提醒
    /// </summary>
    public UILabel TextLabel;
    public UILabel TextLabel1;

    void Start()
    {
        UIEventListener.Get(ConfirmBtn).onClick = OnButtonClick;
        UIEventListener.Get(CancelBtn).onClick = OnButtonClick;
        UIEventListener.Get(ConfirmBtn).onHover =OnHoverCallBack;
        UIEventListener.Get(CancelBtn).onHover = OnHoverCallBack;
    }

    /// <summary>
    /// istrue shows TextLabel and hides TextLabel1, and false does the reverse. A btnCount of 0
    /// hides both buttons, 1 shows only confirm, and 2 or more shows both.
    /// </summary>
    public void Set(string text, bool istrue, System.Action<int> act, int btnCount)
    {
        if (istrue)
        {
            if (!TextLabel.gameObject.activeSelf)
            {
                TextLabel.gameObject.SetActive(true);
            }

            if (TextLabel1.gameObject.activeSelf)
            {
                TextLabel1.gameObject.SetActive(false);
            }
            TextLabel.text = text;
        }
        else
        {
            if (TextLabel.gameObject.activeSelf)
            {
                TextLabel.gameObject.SetActive(false);
            }

            if (!TextLabel1.gameObject.activeSelf)
            {
                TextLabel1.gameObject.SetActive(true);
            }
            TextLabel1.text = text;
        }

        ConfirmAct = act;
        ConfirmBtn.SetActive(btnCount > 0);
        CancelBtn.SetActive(btnCount > 1);
    }

    protected void OnHoverCallBack(GameObject go,bool isHover)
    {
        GameObject rect = go.transform.Find("rect").gameObject;
        if (isHover)
        {
            AnimationManager.DOLocalMoveZ(go, -50, 0.3f);
            rect.SetActive(true);

        }
        else
        {
            AnimationManager.DOLocalMoveZ(go, 0, 0.3f);
            rect.SetActive(false);
        }
    }


    public void setlabel(string label1, string label2)
    {
        ConfirmBtn.gameObject.transform.Find("Label").GetComponent<UILabel>().text = label1;
        CancelBtn.gameObject.transform.Find("Label").GetComponent<UILabel>().text = label2;
    }


    void OnButtonClick(GameObject obj)
    {
        // Resets the hover state first, so the button is back at z 0 with its rect hidden when the
        // dialog is shown again.
        OnHoverCallBack(obj, false);
        // Hiding comes before the callback, so a callback that opens another confirm through
        // WingConfirmManager.Show is not closed straight away by this Hide.
        WingConfirmManager.Instance.Hide();
        if (obj == ConfirmBtn)
        {
            if (ConfirmAct != null)
            {
                ConfirmAct(0);
            }
        }
        else if (obj == CancelBtn)
        {
            if (ConfirmAct != null)
            {
                ConfirmAct(1);
            }
        }
    }
}
