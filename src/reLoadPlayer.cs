/*
 * A dialog over the player. Start shows the reload button only when the static isReload flag is
 * true and wires up hover and click handlers. A click raises the static OnReload or OnPlayerBack
 * event, resets both events, clears VelbebexData.erroState and destroys the dialog.
 */
using System;
using UnityEngine;

public class reLoadPlayer : MonoBehaviour
{
	
	public GameObject reload_click;
	public GameObject back_click;
	public UILabel reload_Label;
	public UILabel back_Label;
	public UILabel text_Label;

	public static bool isReload = false;

	/// <summary>
	/// The empty default handlers let these events be raised without a null check.
	/// </summary>
	public static event Action OnReload = () => { };
	public static event Action OnPlayerBack = () => { };

	private void Start()
	{
		InitControllerUI ();
		UIEventListener.Get (reload_click).onHover = new UIEventListener.BoolDelegate(OnHoverCallBack);
		UIEventListener.Get (reload_click).onClick = OnReload_key;
		UIEventListener.Get(back_click).onHover = new UIEventListener.BoolDelegate(OnHoverCallBack);
		UIEventListener.Get (back_click).onClick = OnClickok_key;
	}

	protected void OnHoverCallBack(GameObject go, bool isHover){

		// Each hooked button needs a child named "rect"; otherwise Find returns null and
		// .gameObject throws.
		GameObject rectGo = go.transform.Find ("rect").gameObject;
		if (isHover) {
			
			AnimationManager.DOLocalMoveZ (go, -50, 0.3f);
			rectGo.SetActive (true);
			VelbebexInput.SetCrosshairActive(true);
			SDKNative.instance.setHamingBirdShow (true);
			
		} else {
			AnimationManager.DOLocalMoveZ (go, 0f, 0.3f);
			rectGo.SetActive (false);
		}
	}
	public void SetReloadDisable() {
		reload_click.GetComponent<UIButton> ().isEnabled = false;
	}
	public void SetContent(string _content) {
		text_Label.text = _content;
	}
	public void OnReload_key(GameObject go)
	{
		VelbebexData.erroState = false;
		OnReload ();
		// Static events outlive this object, so clearing them stops handlers added for this dialog
		// from firing for the next one.
		clearEvent ();
		UnityEngine.Object.DestroyImmediate(this.gameObject);
	}
	
	public void OnClickok_key(GameObject go)
	{
		OnPlayerBack();
		clearEvent ();
		UnityEngine.Object.DestroyImmediate(this.gameObject);
		VelbebexData.erroState = false;
	}
	public void clearEvent() {
		OnReload = () => { };
		OnPlayerBack = () => { };
	}
	public void InitControllerUI()
	{	
		if (isReload) {
			reload_click.SetActive(true);
		} else {
			reload_click.SetActive(false);
		}
	}
}
