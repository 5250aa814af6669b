/*
 * Profile screen that switches between logged-in and logged-out panels. Start fetches the user
 * info once and passes it to UserData.initUserInfo. Each time the screen becomes ACTIVE,
 * getUserInfo reads UserData.IsUserLogin and shows the matching panel. While this screen is
 * current, CANCEL or LOCKSCREEN returns to the home screen, except while the camera feed is
 * showing.
 */
using UnityEngine;

public class ProfileScreen : BaseScreen {

    public GameObject UnLogin;
    public GameObject Login;
    void Start ()
    {
		// The Android side answers with the user's info as JSON, which UserData.initUserInfo reads.
		string retUserInfos = null;
		PicoUnityActivity.CallObjectMethod<string> (ref retUserInfos, "getUserInfo");
		UserData.initUserInfo (retUserInfos);
    }

    void Update () {
        if (UIManager.Instance.currentScreenId == this.id) {
            if (VelbebexInput.GetKeyDown(PicoKeyCode.CANCEL) || VelbebexInput.GetKeyDown(PicoKeyCode.LOCKSCREEN)) {

                if (CameraData.IsCameraShow) {//显示相机画面下，点击菜单键，取消录像
                    return;
                }
                UIManager.Instance.GoToScreen(VelbebexScreen.HomeScreen, true);
            }
        }
    }

    public override void SetState(VelbebexElementState newState, bool withTransition)
    {
        // The base state is applied first. The login panels are then re-chosen on every
        // activation, so a change to IsUserLogin shows up without reloading the screen.
        base.SetState(newState, withTransition);
        if (newState == VelbebexElementState.ACTIVE) {
            this.getUserInfo();
            TweenAlpha.Begin(this.currentObject, withTransition ? TRANSITION_DURATION : 0.0f, 1.0f);
        } else if (newState == VelbebexElementState.HIDDEN) {

        }
    }

    //获取是否登陆显示不同的个人信息
    public void getUserInfo()
    {
        if (UserData.IsUserLogin) {
            Login.SetActive(true);
            UnLogin.SetActive(false);
        }
        else {
            Login.SetActive(false);
            UnLogin.SetActive(true);
        }
    }
}
