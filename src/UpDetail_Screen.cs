using UnityEngine;

/// <summary>
/// Detail screen in the upper group.
/// </summary>
public class UpDetail_Screen : BScreen {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}



	public override void SetState (VelbebexElementState newState)
	{
		base.SetState (newState);
		if (newState == VelbebexElementState.ACTIVE) {
		}

		if(newState == VelbebexElementState.HIDDEN){
			// Closes any network dialog when this screen hides, so it cannot stay over the next
			// screen.
			NetDialogManager.Instance.ShowDialog(false);
		}
	}

	public override void OnBack () {
		base.OnBack ();
		// Runs after the base handling; Back inside this screen returns to the detail view.
		DetailsTool.GotoDetails ();
	}
}
