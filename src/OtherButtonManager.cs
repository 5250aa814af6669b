/*
 * Drives four buttons (local, favorite, history, download) that slide forward and tilt while the
 * pointer is over them or over this object, then slide back once it leaves both. Hovering this
 * object sets bgOnHover and calls gotoFront, hovering a button sets buttonOnHover, and Update
 * calls gotoBack when both flags are false and the buttons are in front. Clicking a button marks
 * it as the single selected one and restores the previous one. While ScreenManager reports
 * PosStatus.Down, the slide moves are skipped and the tilt angle is 0.
 */
using UnityEngine;
using DG.Tweening;

public class OtherButtonManager : MonoBehaviour {
	public GameObject local;
	public GameObject favorite;
	public GameObject history;
	public GameObject download;
	private float durationTime = 0.2f;
	private Vector3 backPos;
	private Vector3 frontPos;
	/// <summary>
	/// True for durationTime after a slide starts; onHover will not start gotoFront again until
	/// resetStatus clears it.
	/// </summary>
	bool animationIsRun = false;
	/// <summary>
	/// Lets Update call gotoBack once after the pointer leaves, not on every frame.
	/// </summary>
	private bool isFront = false;
	private bool buttonOnHover = false;
	private bool bgOnHover = false;
	public GameObject lastSeclectedObj;

	void resetStatus(){
		animationIsRun = false;
	}

	void Start () {
		UIEventListener.Get(this.gameObject).onHover += onHover;

		UIEventListener.Get(local).onHover += onItemHover;
		UIEventListener.Get(favorite).onHover += onItemHover;
		UIEventListener.Get(history).onHover += onItemHover;
		UIEventListener.Get(download).onHover += onItemHover;

		UIEventListener.Get(local).onClick += onItemClick;
		UIEventListener.Get(favorite).onClick += onItemClick;
		UIEventListener.Get(history).onClick += onItemClick;
		UIEventListener.Get(download).onClick += onItemClick;
		// Front and back share y = -176 and differ only in z (260 vs 280); each button keeps its
		// own x.
		frontPos = new Vector3 (0, -176, 260);
		backPos = new Vector3 (0, -176, 280);
	}

	void Update () {
		// In the Down position the buttons stay where they are.
		if (ScreenManager.Instance.currentPosStatus == PosStatus.Down) {
			return;
		}
		// Both flags false means the pointer is over neither the background nor any button.
		if (!buttonOnHover && !bgOnHover && isFront) {
			gotoBack ();
		}
	}

	void onItemClick(GameObject obj){
		// Restores the previous selection: its collider is re-enabled so it can be clicked again,
		// and its BG is hidden at once (duration 0).
		if (lastSeclectedObj != null) {
			GameObject bg = lastSeclectedObj.transform.FindChild("BG").gameObject;
			lastSeclectedObj.GetComponent<BoxCollider> ().enabled = true;
			lastSeclectedObj.GetComponent<UIButton> ().defaultColor = new Color (255, 255, 255, 150 / 255.0f);
			TweenAlpha.Begin (bg, 0, 0);
		}

		GameObject bg2 = obj.transform.FindChild("BG").gameObject;
		// With its collider off, the selected button stops taking clicks until another button is
		// chosen.
		obj.GetComponent<BoxCollider> ().enabled = false;
		TweenAlpha.Begin (bg2, 0, 1);
		obj.GetComponent<UIButton> ().defaultColor = Color.white;
		lastSeclectedObj = obj;

		if (ScreenManager.Instance.currentPosStatus == PosStatus.Down) {
			return;
		}
		gotoBack ();
	}

	/// <summary>
	/// The tilt about x is 30 degrees normally and 0 in the Down position.
	/// </summary>
	private float GetRotationValue(){
		float rotationValue = 0;
		if (ScreenManager.Instance.currentPosStatus == PosStatus.Down) {
			rotationValue = 0;
		} else {
			rotationValue = 30;
		}
		return rotationValue;
	}

	/// <summary>
	/// Tilts all four buttons together over 0.3 s and returns them to 0 when the pointer leaves a
	/// button.
	/// </summary>
	void onItemHover(GameObject obj, bool isHover){
		buttonOnHover = isHover;
		if (isHover) {
			Quaternion rotation= new Quaternion();
			rotation.eulerAngles = new Vector3(GetRotationValue(), 0, 0);
			TweenRotation.Begin(local,0.3f, rotation);
			TweenRotation.Begin(favorite,0.3f, rotation);
			TweenRotation.Begin(history,0.3f, rotation);
			TweenRotation.Begin(download,0.3f, rotation);
		} else {
			Quaternion rotation= new Quaternion();
			rotation.eulerAngles = new Vector3(0, 0, 0);
			TweenRotation.Begin(local,0.3f, rotation);
			TweenRotation.Begin(favorite,0.3f, rotation);
			TweenRotation.Begin(history,0.3f, rotation);
			TweenRotation.Begin(download,0.3f, rotation);
		}
	}

	void onHover(GameObject obj,bool isHover){
		bgOnHover = isHover;
		if (isHover) {
			// While a slide is running, a repeated hover neither restarts the slide nor the tilt.
			if (!animationIsRun) {
				gotoFront ();

				Quaternion rotation= new Quaternion();
				rotation.eulerAngles = new Vector3(GetRotationValue(), 0, 0);
				TweenRotation.Begin(local,0.3f, rotation);
				TweenRotation.Begin(favorite,0.3f, rotation);
				TweenRotation.Begin(history,0.3f, rotation);
				TweenRotation.Begin(download,0.3f, rotation);
			}
		} else {
			Quaternion rotation= new Quaternion();
			rotation.eulerAngles = new Vector3(0, 0, 0);
			TweenRotation.Begin(local,0.3f, rotation);
			TweenRotation.Begin(favorite,0.3f, rotation);
			TweenRotation.Begin(history,0.3f, rotation);
			TweenRotation.Begin(download,0.3f, rotation);
		}
	}

	public void  gotoFront(){
		if (ScreenManager.Instance.currentPosStatus == PosStatus.Down) {
			return;
		}
		animationIsRun = true;
		isFront = true;
		// The x value is read from the current localPosition, so only y and z change.
		TweenPosition.Begin(local, durationTime,  new Vector3(local.transform.localPosition.x, frontPos.y, frontPos.z));
		TweenPosition.Begin(favorite, durationTime, new Vector3(favorite.transform.localPosition.x, frontPos.y, frontPos.z));
		TweenPosition.Begin(history, durationTime, new Vector3(history.transform.localPosition.x, frontPos.y, frontPos.z));
		TweenPosition.Begin(download, durationTime, new Vector3(download.transform.localPosition.x, frontPos.y, frontPos.z));

		// resetStatus runs after durationTime, the same length as the tween.
		Invoke ("resetStatus", durationTime);
	}
	public void gotoBack(){
		if (ScreenManager.Instance.currentPosStatus == PosStatus.Down) {
			return;
		}
		animationIsRun = true;
		isFront = false;
		TweenPosition.Begin (local, durationTime, new Vector3(local.transform.localPosition.x, backPos.y, backPos.z));
		TweenPosition.Begin (favorite, durationTime,  new Vector3(favorite.transform.localPosition.x, backPos.y, backPos.z));
		TweenPosition.Begin (history, durationTime,  new Vector3(history.transform.localPosition.x, backPos.y, backPos.z));
		TweenPosition.Begin (download, durationTime,  new Vector3(download.transform.localPosition.x, backPos.y, backPos.z));

		Invoke ("resetStatus", durationTime);
	}
}
