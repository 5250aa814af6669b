/*
 * Controls a dialog with one button. ShowDialog toggles curObj together with the IsShowingDialog
 * flag. Hovering swaps the button label between an amber and a white colour. A click closes the
 * dialog, then calls the static onReFresh delegate if one is set. Awake makes the first instance
 * Instance and destroys the GameObject of any later one.
 */
using UnityEngine;

public class NetDialogManager : MonoBehaviour {

    public delegate void ReFresh();
    public static ReFresh onReFresh = null;
    

    public GameObject curObj;
    public UILabel btnLabel;
    public NetDialogBtn DialogBtn;
    private bool isShowingDialog = false;
    private Color normalColor = new Color(1.0f, 0.776f, 0);
    private Color highLightColor = new Color(1.0f, 1.0f, 1.0f);
    public static NetDialogManager Instance { get; private set; }
    public bool IsShowingDialog {
        get {
            return isShowingDialog;
        }
        set {
            isShowingDialog = value;
        }
    }

    //----------------------以下为private方法---------------------------//
    //Unity的初始化
    void Awake () {
        //初始化Instance
        if (Instance != null && Instance != this) {
            Destroy(this.gameObject);
            return;
        }
        Instance = this;
    }
	
	// Use this for initialization
	void Start () {

        // Starts hidden, so the dialog only appears when some caller passes true.
        ShowDialog(false);
	}
	
	// Update is called once per frame
	void Update () {
	 
	}


    // ---------------------Public Methord-------------------//
    public void ShowDialog(bool isShow) {
        if (isShow) {
            curObj.SetActive(true);
            isShowingDialog = true;
        } else {
            //隐藏提示框
            curObj.SetActive(false);
            isShowingDialog = false;
        }
    }

    public void BtnOnHover(bool isHover) {
        Debug.Log("NetDialogManager-----BtnOnHover : " + isHover);
        if (isHover) {
            btnLabel.color = highLightColor;
        } else {
            btnLabel.color = normalColor;
        }
    }

    public void BtnOnClick() {
        Debug.Log("NetDialogManager-----BtnOnClick ");
        ShowDialog(false);
        // No listener may be registered, hence the null check. The dialog is already hidden when
        // the callback runs.
        if (onReFresh != null) {
            NetDialogManager.onReFresh();
        }
    }
}
