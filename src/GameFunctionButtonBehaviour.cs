/*
 * Switches the games screen between its main page and a recent page, and leaves the scene when
 * back is pressed on the main page. Start caches the three buttons' local positions, shows a toast
 * when there is no network, subscribes to SceneManager's show and hide events, and calls ShowEvent
 * at once. Back arrives through InputManager.OnBack while the scene is shown, and through Escape
 * or joystick button 1 in Update.
 */
using UnityEngine;
using DG.Tweening;

public class GameFunctionButtonBehaviour : MonoBehaviour 
{
    public GameObject backPageBtn;
    public GameObject PreButton;
    public GameObject NextButton;

    public Vector3 backPageBtnPos;
    public Vector3 PreButtonPos;
    public Vector3 NextButtonPos;
    
    public GameObject RecentPage;
    public GameObject GameMainPage;
    public GameObject BackButton;
    public GameObject HistoryButton;
    public GameObject PageArrow;
    public GameObject ModuleName;

	// Use this for initialization
	void Start () 
    {
        // OnBackButtonClicked restores these cached positions, undoing the offsets that
        // OnHistoryButtonClicked adds.
        backPageBtnPos = backPageBtn.transform.localPosition;
        PreButtonPos = PreButton.transform.localPosition;
        NextButtonPos = NextButton.transform.localPosition;

        if(Application.internetReachability == NetworkReachability.NotReachable)
        {
            SingleTon<WingToastManager>.Instance.Show(Localization.Get("Movie_Toast_No_Network"), true);
        }

        SceneManager.ShowEvent += ShowEvent;
        SceneManager.HideEvent += HideEvent;
        ShowEvent();
	}

    public void HideEvent()
    {
        InputManager.OnBack -= OnBack;
    }

    public void ShowEvent()
    {
        InputManager.instance.Release();
        // Delegate += does not skip duplicates, so ShowEvent must alternate with HideEvent, or
        // OnBack runs once for each extra subscription.
        InputManager.OnBack += OnBack;
    }
    
    public void OnBack()
    {
        OnBackButtonClicked();
    }

	// Update is called once per frame
	void Update () 
    {
        if (Input.GetKeyUp(KeyCode.Escape) || Input.GetKeyUp(KeyCode.JoystickButton1))
        {
            OnBackButtonClicked();
        }
	}
    
    public void OnHistoryButtonClicked()
    {
        GameUIEffect.Instance.ResetButtonState(HistoryButton);

        RecentPage.SetActive(true);
        // A zero-duration tween moves the main page far out of view instead of deactivating it.
        GameMainPage.transform.DOLocalMove(new Vector3(5000f, 5000f, 5000f), 0f);

        BackButton.SetActive(false);
        HistoryButton.SetActive(false);
        PageArrow.SetActive(false);
        ModuleName.GetComponent<UILabel>().text = Localization.Get("games_history");

        // The offsets are relative: a Pre button at x 100 moves to 124.4, and back returns it to
        // the value cached in Start.
        PreButton.transform.localPosition = new Vector3(PreButton.transform.localPosition.x + 24.4f, PreButton.transform.localPosition.y, PreButton.transform.localPosition.z);
        NextButton.transform.localPosition = new Vector3(NextButton.transform.localPosition.x + 28.6f, NextButton.transform.localPosition.y, NextButton.transform.localPosition.z);
    }

    public void OnBackButtonClicked()
    {
        if (!RecentPage.activeSelf)
        {
            BackToLauncher();
        }
        else
        {
            RecentPage.SetActive(false);
            GameMainPage.transform.DOLocalMove(GameConstants.GameMainPageOriginPosition, 0f);      

            BackButton.SetActive(true);
            HistoryButton.SetActive(true);
            PageArrow.SetActive(true);
            ModuleName.GetComponent<UILabel>().text = Localization.Get("Launcher_Games");
        }

        backPageBtn.transform.localPosition = backPageBtnPos;
        PreButton.transform.localPosition = PreButtonPos;
        NextButton.transform.localPosition = NextButtonPos;
    }

    /// <summary>
    /// 退出返回Launcher
    /// </summary>
    private void BackToLauncher()
    {
        // Invoke runs LoadLauncher by name after one second, so renaming that method breaks this.
        // Each back press within that second schedules another call.
        Invoke("LoadLauncher", 1f);
    }

    private void LoadLauncher()
    {
        SceneManager.instance.BackToLast();
    }

    private void OnDestroy()
    {
        HideEvent();
        SceneManager.ShowEvent -= ShowEvent;
        SceneManager.HideEvent -= HideEvent;
    }
}
