/*
 * Games screen that returns to the home screen, with transition, when cancel is pressed while it
 * is the current screen; its state override adds nothing beyond the base switch.
 */
using UnityEngine;

public class GamesScreen : BaseScreen {
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (UIManager.Instance.currentScreenId == VelbebexScreen.GamesScreen && VelbebexInput.GetKeyDown(PicoKeyCode.CANCEL))
		{
			UIManager.Instance.GoToScreen(VelbebexScreen.HomeScreen, true);
		}
	}
	
	
	public override void SetState (VelbebexElementState newState, bool withTransition){
		base.SetState(newState, withTransition);
		if (newState == VelbebexElementState.ACTIVE){
		}else if (newState == VelbebexElementState.HIDDEN){
		}
	}
}
