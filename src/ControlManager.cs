/*
 * Wires global input for one scene. Start subscribes Recenter and ShowSettings to InputManager
 * events, adds LockScreen in the Player scene only, and loads user info from Android into
 * UserData. Each frame the CANCEL and LOCKSCREEN keys are mapped to navigation that depends on
 * CurrentPicoScene, and OnDestroy removes the same handlers.
 */
using UnityEngine;

public class ControlManager : MonoBehaviour
{
	
    public PicoScene CurrentPicoScene;
	
    void Start ()
	{
		InputManager.AdjustOnSelect += Recenter;
		
		InputManager.OnLongPressA += ShowSettings;

		// The LockScreen subscription is limited to PicoScene.Player, and OnDestroy makes the same
		// check, so the handler is removed in the same case where it was added.
		if (CurrentPicoScene == PicoScene.Player) {
			InputManager.AdjusOnLongPress += LockScreen;
		}

		//初始化用户信息
		string joInfo = null;
		PicoUnityActivity.CallObjectMethod<string>(ref joInfo,"getUserInfo");
		UserData.initUserInfo(joInfo);
	}
	
	void Update ()
	{
		if(VelbebexInput.GetKeyDown(PicoKeyCode.CANCEL))
		{
			switch (CurrentPicoScene)
			{
			case PicoScene.Player:
			case PicoScene.Player360:
				BackPrevScene();
				break;

			case PicoScene.Movie:
				
				break;

			case PicoScene.Game:

				break;

			case PicoScene.Settings:
				
				break;

			default:
				break;
			}
		}

		if(VelbebexInput.GetKeyDown(PicoKeyCode.LOCKSCREEN))
		{
			switch (CurrentPicoScene)
			{
			case PicoScene.Launcher:
				
				break;
				
			case PicoScene.Player:
			case PicoScene.Player360:
				BackToHome();
				break;
				
			case PicoScene.Movie:
				BackToLauncher();
				break;
				
			case PicoScene.Game:
				BackToLauncher();
				break;
				
			case PicoScene.Settings:
				BackToHome();
				break;
				
			default:
				break;
			}
		}
	}
	
	void OnDestroy()
	{
		InputManager.AdjustOnSelect -= Recenter;
		
		InputManager.OnLongPressA -= ShowSettings;
		
		if (CurrentPicoScene == PicoScene.Player) {
			InputManager.AdjusOnLongPress -= LockScreen;
		}
	}
	
	void BackToLauncher()
	{
        // The fade and the delayed load both take one second, so the Launcher scene starts loading
        // once the fade ends. Invoke finds LoadLauncher by its name string, so a rename breaks it
        // without a compile error.
        CameraFader.Instance.FadeOut(1f);
        Invoke("LoadLauncher", 1f);
	}
	
	void LoadLauncher()
	{
        Application.LoadLevelAsync("Launcher");
	}
	
	void Recenter ()
	{
		VelbebexInput.Recenter ();
	}
	
	void LockScreen()
	{
		VelbebexInput.LockScreen ();
	}
	
	void ShowSettings ()
	{
        PicoUnityActivity.CallObjectMethod("startSettings");
        Debug.Log("Settings Screen Showing....");
    }

	void BackPrevScene ()
	{	
		// Handlers are detached before asking Android to go back. When OnDestroy later removes
		// them again, it has no effect for delegates that are already gone.
		InputManager.AdjusOnLongPress -= LockScreen;
		InputManager.AdjustOnSelect -= Recenter;
		
		PicoUnityActivity.CallObjectMethod("backToLastAction");
    }

	
	void BackToHome ()
	{
		PicoUnityActivity.CallObjectMethod ("backToHome");
    }
}
