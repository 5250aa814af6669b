/*
 * Movie detail overlay: cancel while the detail screen is current fades the panel out, exits
 * Detail and sends the current poster back to the list, after which DoDone returns events and
 * focus to the movie chooser.
 */
using UnityEngine;

public class MovieDetailPanel : MonoBehaviour {

	public VelbebexElementState currentState;
	
	public Poster currentPoster;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () { 
        if (UIManager.Instance.currentScreenId == VelbebexScreen.MovieDetailScreen && VelbebexInput.GetKeyDown(PicoKeyCode.CANCEL))
        {
            HideMovieDetail();
            // Zeroing the mask makes a second cancel fail the non-zero check in HideMovieDetail
            // until DoDone restores the chooser's bit.
            UIManager.Instance.uiCamera.eventReceiverMask = 0;
		}
	}

    void DoDone()
    {
        UIManager.Instance.uiCamera.eventReceiverMask = 1<<(int)VelbebexScreen.MovieChooserScreen;
        UIManager.Instance.currentScreenId = VelbebexScreen.MovieChooserScreen;
    }
	
	void HideMovieDetail(){
		if(UIManager.Instance.uiCamera.eventReceiverMask != 0) {
			TweenAlpha.Begin(this.gameObject, 0.5f, 0.0f);
			Detail.Exit();
            currentPoster.ReturnToList(DoDone);
        }
	}
	
	public void ClearMovieDetailState(){
		// Instant reset with no tween; the poster is only sent back when one was set.
		gameObject.GetComponent<UIPanel>().alpha = 0.0f;
		Detail.Exit();
		if(currentPoster != null) {
			currentPoster.ReturnToList(null);
		}
	}
}
