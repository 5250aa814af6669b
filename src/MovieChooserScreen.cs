/*
 * Movie chooser screen: showing it rebuilds the menu and fades the ribbon in, and hiding it clears
 * any open movie detail and fades the ribbon out. Pressing cancel while the chooser is current
 * goes home and loads the Launcher scene.
 */
using UnityEngine;

public class MovieChooserScreen : BaseScreen {
	public GameObject MovieRibbon;
	public GameObject MovieMenu;
	public MovieDetailPanel MovieDetail;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (UIManager.Instance.currentScreenId == id && VelbebexInput.GetKeyDown(PicoKeyCode.CANCEL))
		{
			UIManager.Instance.GoToScreen(VelbebexScreen.HomeScreen, true);

			Application.LoadLevel("Launcher");
		}
	}
	
	public override void Init(){
		base.Init ();
	}
	
	public override void SetState(VelbebexElementState newState, bool withTransition){
		// DISABLED also makes the object visible here. The base call at the end then routes events
		// for ACTIVE, deactivates the object for HIDDEN, and only records the state for DISABLED.
		if(newState == VelbebexElementState.ACTIVE || newState == VelbebexElementState.DISABLED){
            currentObject.SetActive(true);
            MovieMenu.GetComponentInChildren<MovieMenuButtonManager>().initMenu();
            TweenAlpha.Begin(MovieRibbon, withTransition ? TRANSITION_DURATION : 0, ACTIVE_ALPHA);
			MoveToTop();
		}else if(newState == VelbebexElementState.HIDDEN){
			Debug.Log ("---------Return to home");
    		MovieDetail.ClearMovieDetailState();
			MoveToButtom();
    		TweenAlpha.Begin(MovieRibbon, withTransition ? TRANSITION_DURATION : 0, HIDDEN_ALPHA);
		}
		base.SetState (newState, withTransition);
	}
	
	void MoveToTop(){
	}
	
	void MoveToButtom(){
	}
	
}
