/*
 * Home screen that exits the app on a double press of CANCEL. The first press shows a localized
 * toast for two seconds and sets isExitClick. A second press within that window calls exitFromPico
 * through PicoUnityActivity. Input is ignored unless this screen is UIManager's current one, and
 * also while the camera feed is showing. SetState fades the screen in or out and, on hide, clears
 * the highlight and text of every main button.
 */
using UnityEngine;

public class HomeScreen : BaseScreen {

    public GameObject Toast;
    public GameObject homeBtn;
	public MainButton[] btns;

    private float clickTime;
    private bool isExitClick = false;//是否按过一次BACK按钮
    public override void Init() {
		base.Init ();
	}

    void Start () {
        clickTime = Time.time;
    }

    void Update () {
        if (UIManager.Instance.currentScreenId == this.id) {
            if (VelbebexInput.GetKeyDown(PicoKeyCode.CANCEL)) {
        
                if (CameraData.IsCameraShow) {//显示相机画面下，点击菜单键，取消录像
                    return;
                }

                Toast.GetComponentInChildren<UILabel>().text = Localization.Get("Launcher_Exit_message");
                float backTime = Time.time;
                // Both checks are needed because HideToast clears isExitClick after two seconds.
                // For example, presses at 10.0 and 11.5 exit, while presses at 10.0 and 12.5 only
                // show the toast again.
                if (backTime - clickTime < 2 && isExitClick) {
                    clickTime = Time.time;
                    PicoUnityActivity.CallObjectMethod("exitFromPico");
                } else {
                    clickTime = Time.time;
                    isExitClick = true;
                    TweenAlpha.Begin(Toast, 0.3f, 1);
                    Invoke("HideToast", 2);
                }
            }
        }
    }

    //隐藏提示信息
    private void HideToast()
    {
        TweenAlpha.Begin(Toast, 0.3f, 0);
        isExitClick = false;
    }

    public override void SetState(VelbebexElementState newState, bool withTransition)
    {
        if (newState == VelbebexElementState.ACTIVE || newState == VelbebexElementState.DISABLED) {
            homeBtn.transform.localPosition = new Vector3 (0, 0, 0);
            TweenAlpha.Begin(this.currentObject, withTransition ? TRANSITION_DURATION : 0.0f, 1.0f);
            // Re-entering the screen drops any pending first press, so a single CANCEL afterwards
            // cannot exit.
            isExitClick = false;
        } else if (newState == VelbebexElementState.HIDDEN) {
            TweenAlpha.Begin(this.currentObject, withTransition ? TRANSITION_DURATION : 0.0f, 0.0f);
            //隐藏主界面按钮高光
			for (int i = 0; i < btns.Length; i++) {
				btns[i].HideOrDisplayHightLigth (false);
				btns[i].HideOrDisplayText(false);
			}
        }
        base.SetState(newState, withTransition);
    }
}
