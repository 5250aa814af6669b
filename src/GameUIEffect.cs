/*
 * Routes the previous and next controls to one of two views: GameItemsLoop on the home page or
 * GameRecentScrollView on the history page, with isHomePage recording which one is active. The
 * history and back-to-main buttons switch modes by rebinding the Pre and Next click handlers. The
 * same choice applies to InputManager left and right events, which are attached or detached as
 * SceneManager shows or hides the scene.
 */
using UnityEngine;

public class GameUIEffect : MonoBehaviour {

	public GameObject BackButton;
	public GameObject HistoryButton;
	public GameObject PreButton;
	public GameObject NextButton;
	public GameObject BackToMainPageButton;
	
	public static GameUIEffect Instance { get; private set; }
	
	public GameItemsLoop gameItemLoop;
	
	public GameRecentScrollView gameRecentScrollView;
	
	private bool isHomePage = true;

	void Awake(){
		// A second instance destroys its object and leaves Instance on the existing one.
		if(Instance != null && Instance != this) {
			Destroy(this.gameObject);
			return;
		}
		Instance = this;
	}

	public void HideEvent()
	{
		InputManager.OnRight -= OnRight;
		InputManager.OnLeft -= OnLeft;
	}

	public void ShowEvent()
	{
		// Removing before adding keeps exactly one subscription per handler, however often
		// ShowEvent runs.
		InputManager.OnRight -= OnRight;
		InputManager.OnLeft -= OnLeft;
		InputManager.OnRight += OnRight;
		InputManager.OnLeft += OnLeft;
	}
	
	void OnLeft()
	{
		if (isHomePage) {
			gameItemLoop.GoToLeft(PreButton);
		} else {
			gameRecentScrollView.TurnLeft(PreButton);
		}
	}

	void OnRight()
	{
		if (isHomePage) {
			gameItemLoop.GoToRight(NextButton);
		} else {
			gameRecentScrollView.TurnRight(NextButton);
		}
	}
		
	
	// Use this for initialization
	void Start () {
	
		// Called with null to start in home mode; it takes effect only when gameItemLoop is
		// assigned.
		BindListEvent (null);
		UIEventListener.Get (HistoryButton).onClick += BindRecentEvent;
		UIEventListener.Get (BackToMainPageButton).onClick += BindListEvent;

		SceneManager.ShowEvent += ShowEvent;
		SceneManager.HideEvent += HideEvent;

		ShowEvent();
	}
	
	private void BindListEvent(GameObject obj)
	{
		if (gameItemLoop != null) {
			isHomePage = true;
			// Plain assignment replaces any earlier click handler, so the buttons never drive both
			// views at once.
			UIEventListener.Get(PreButton).onClick = gameItemLoop.GoToLeft;
			UIEventListener.Get(NextButton).onClick = gameItemLoop.GoToRight;

			ShowEvent();
		}
	}
	
	private void BindRecentEvent(GameObject obj)
	{
		if (gameRecentScrollView != null) {
			isHomePage = false;
			UIEventListener.Get (PreButton).onClick = gameRecentScrollView.TurnLeft;
			UIEventListener.Get (NextButton).onClick = gameRecentScrollView.TurnRight;
			
			ShowEvent();
		}
	}		
	
	void OnHistoryButtonHover(GameObject obj, bool isOver) {
		Quaternion tempQ = new Quaternion();
		if (isOver == true){
			tempQ.eulerAngles = new Vector3(30, 0, 0);
		}else{
			tempQ.eulerAngles = new Vector3(0, 0, 0);
		}
		TweenRotation.Begin(obj, 0.3f, tempQ);
	}
	
	public void ResetButtonState(GameObject obj) {
		if(obj.name.Equals("HistoryButton")) {
			Quaternion tempQ = new Quaternion();
			tempQ.eulerAngles = new Vector3(0, 0, 0);
			TweenRotation.Begin(obj, 0.0f, tempQ);

		} else {
			// Any button other than HistoryButton snaps to scale 0.3 with zero duration.
			TweenScale.Begin(obj, 0.0f, new Vector3(0.3f,0.3f,0.3f));
		}
	}

	void OnDestroy()
	{
		HideEvent ();
		SceneManager.ShowEvent -= ShowEvent;
		SceneManager.HideEvent -= HideEvent;
	}
}
