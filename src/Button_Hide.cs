/*
 * Hides the player UI after the gaze leaves it. Once the gaze ray hits a collider with the same
 * name as this object, a ray that hits nothing starts a two-second timer and a ray that hits
 * anything cancels it. When the timer ends, the crosshair, the controller and the current panel
 * are hidden.
 */
using UnityEngine;
using System.Collections;

public class Button_Hide : PUI_ButtonBase {
	public LayerMask hideLayer;
    Bounds bounds;
	/// <summary>
	/// on, Secendon and Thirdon form a small state machine; Thirdon marks that AutoHideController
	/// is running, so it is started only once.
	/// </summary>
	public bool on=false;
	public bool Secendon=false;
	public bool Thirdon=false;
	protected override void Start()
	{   
		Enabled (false);
		bounds=collider.bounds;
	}
	
	protected override void AddEventListener()
	{
		UIEventListener.Get (gameObject).onHover += OnHoverCallBack;
	}
	protected override  void OnHoverCallBack(GameObject go, bool isHover)
	{
	}
	
	public void Enabled(bool able)
	{
        if(collider!=null)
		    collider.enabled = able;
	}
    



	void Update()
	{
		GazeManager.Instance.changeRay ();
		Ray temp = GazeManager.Instance.ray;
		Debug.DrawRay (temp.origin, temp.direction * 100, Color.red);
		RaycastHit hit;        
		if (Physics.Raycast(temp.origin,temp.direction * 100,out hit) && hit.collider.name == transform.name) {
						on = true;
				}

		if (on == true) {


						if (!Physics.Raycast (temp.origin, temp.direction * 100, out hit)) {

								Secendon = true;
								if (!Thirdon) {
										Thirdon = true;
										StartCoroutine ("AutoHideController");
								}
						} else {
								if (Thirdon) {
										StopCoroutine ("AutoHideController");
										Thirdon = false;
								}
						}
				}
	}

	IEnumerator AutoHideController()
	{
		yield return new WaitForSeconds (2f);
		Secendon = false;
		on = false;
		VelbebexInput.isshowcontroller = false;
        VelbebexInput.SetCrosshairActive(false);

        SDKNative.instance.setHamingBirdShow(false);

        UIManager.Instance.HidePanel(UIManager.Instance.panelType);
        // Clearing Thirdon lets a later gaze-away start a new timer.
        Thirdon = false;
        UIManager.Instance.panelType = UIManager.PanelType.None;
	}

}
