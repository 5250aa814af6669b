/*
 * Drives a home-screen button: hovering fades in a highlight and its text and swings the highlight
 * to a tilted pose, and clicking blocks UI input, fades the home screen, pushes the button away
 * along Z and then opens the screen set in gotoScreen. Hover exit and press release only hide the
 * highlight while the UI camera's receiver mask is nonzero, so during a click the highlight stays
 * up until Fall fades it.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class MainButton : MonoBehaviour {

	public GameObject homeBtn;
	
	private Tween highlightRotateTween;
	private Tween highlightFadeTween;
	private Tweener fallXTween;
	private Tweener fallYTween;
	private Tweener fallZTween;
	private Tweener homeDis;
	
	public GameObject highlight;
	public GameObject text;
	private Renderer renderer;
	
	/// <summary>
	/// Holds the highlight's transform, not this button's; every pose change in this class acts on
	/// the highlight.
	/// </summary>
	private Transform transform;
	private Vector3 highlightResetLocalPosition;
	private Quaternion highlightResetLocalRotation;
	
	public Transform fallPoint;
	
	public BackgroundManager backgroundManager;
	public VelbebexScreen gotoScreen;
	
	void Start()
	{	
		transform = highlight.transform;
		renderer = highlight.GetComponent<Renderer>();
		highlightResetLocalPosition = transform.localPosition;
		highlightResetLocalRotation = transform.localRotation;
		
		UIEventListener.Get(gameObject).onHover = onHover;
		UIEventListener.Get(gameObject).onPress = onPress;
		UIEventListener.Get(gameObject).onClick = onClick;
	}
	
	private void onHover(GameObject obj, bool isHover)
	{
		if(isHover)
		{
			// Snapping back to the pose saved in Start first keeps repeated hovers from stacking
			// their rotations.
			transform.localPosition = highlightResetLocalPosition;
			transform.localRotation = highlightResetLocalRotation;
			
			HideOrDisplayHightLigth(true);
			HideOrDisplayText(true);
			
			Quaternion rotation = transform.localRotation;
			
			Quaternion delta = Quaternion.Euler(-40f,-30f,0f);
			
			// Multiplying on the right applies the Euler(-40, -30, 0) turn in the highlight's own
			// local frame.
			rotation = rotation * delta;
			highlightRotateTween = transform.DOLocalRotate(rotation.eulerAngles, 1f)
				.SetEase(Ease.OutExpo);
			
		}
		else
		{
			if(UIManager.Instance.uiCamera.eventReceiverMask != 0)
			{
				HideOrDisplayHightLigth(false);
				HideOrDisplayText(false);
				
			}
		}
	}
	
	
	private void onPress(GameObject obj, bool isPress)
	{
		if(isPress)
		{
			
		}
		else
		{
			if(UIManager.Instance.uiCamera.eventReceiverMask != 0)
			{
				HideOrDisplayHightLigth(false);
				HideOrDisplayText(false);

			}
		}
	}
	
	public void HideOrDisplayHightLigth(bool isDisplay)
	{
		float alpha = isDisplay ? 0.5f : 0.0f;
		highlightFadeTween = renderer.material.DOFade(alpha, 0.5f);
	}
	
	public void HideOrDisplayText(bool isDisplay)
	{
		float alpha = isDisplay ? 1.0f : 0.0f;
		TweenAlpha tweenAlpha = TweenAlpha.Begin(text, 0f, alpha);
	}
	
	private void onClick(GameObject obj)
	{
        // A mask of 0 stops the UI camera from sending events, so no further hover or click lands
        // during the transition.
        UIManager.Instance.uiCamera.eventReceiverMask = 0;
        GameObject homeScreen = GameObject.Find("UI Root/HomeScreen");
        TweenAlpha.Begin(homeScreen, 1f, 0f);
		
		Fall();
	}
	
	private void Fall()
	{
		HideOrDisplayHightLigth(false);
		
		// The 1-second ease-in move to Z = 600 ends together with the 1-second home-screen fade;
		// only when it completes does the screen change start.
		homeDis = homeBtn.transform.DOLocalMoveZ(600f, 1f).SetEase(Ease.InCubic).OnComplete(()=>{OnDone();});
		if(gotoScreen != VelbebexScreen.ProfileScreen) {
			CameraFader.Instance.FadeOut(1.0f);
		}
	}
	
	private void OnDone()
	{
		DoTransition(gotoScreen);
	}
	
	private void DoTransition(VelbebexScreen gotoScreen)
	{
		// Movie and games targets load a scene asynchronously, while profile stays in this scene
		// and switches UI screens, which is why Fall skips the camera fade for it.
		switch (gotoScreen) {
		case VelbebexScreen.MovieChooserScreen:
			Application.LoadLevelAsync("Movies");
			break;
		case VelbebexScreen.GamesScreen:
			Application.LoadLevelAsync("Games");
			break;
		case VelbebexScreen.ProfileScreen:
			UIManager.Instance.GoToScreen(gotoScreen, true);
			break;
		}
	}
	
	/// <summary>
	/// Counts a display value up by one per frame toward the load percentage. For example, progress
	/// 0.45 gives 45 steps. It then counts to 100 once progress reaches 0.9, where a load with
	/// activation held stops, and allows activation only after the count ends.
	/// </summary>
	private IEnumerator StartLoading(string sceneName)
	{
		int displayProgress = 0;
		int toProgress = 0;
		AsyncOperation op = Application.LoadLevelAsync(sceneName);
		op.allowSceneActivation = false;
		while (op.progress < 0.9f) 
		{
			toProgress = (int)(op.progress * 100);
			while(displayProgress < toProgress)
			{
				++displayProgress;
				yield return new WaitForEndOfFrame();
			}
			yield return new WaitForEndOfFrame();
		}
		
		toProgress = 100;
		
		while (displayProgress < toProgress)
		{
			++displayProgress;
			yield return new WaitForEndOfFrame();
		}		
		op.allowSceneActivation = true;
	}
}
