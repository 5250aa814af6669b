/*
 * Base show/hide switch for UI screens: ACTIVE shows the screen object, routes UI camera events to
 * the screen's layer and records it as current; HIDDEN only deactivates the object.
 */
using UnityEngine;

public class BaseScreen : MonoBehaviour {
    protected const float ACTIVE_ALPHA = 1f;
    protected const float HIDDEN_ALPHA = 0f;
    public VelbebexScreen id;
	public GameObject currentObject;
	public VelbebexElementState currentState;
	public float TRANSITION_DURATION = 2.0f;
	
	public virtual void Init(){
		currentObject = gameObject;
	}
	
	public virtual void SetState(VelbebexElementState newState, bool withTransition){
		if(newState == VelbebexElementState.ACTIVE){
			// One-bit mask: id 3 gives 8, so only layer 3 receives events.
			UIManager.Instance.uiCamera.eventReceiverMask = 1<<(int)id;
			UIManager.Instance.currentScreenId = id;
            currentObject.SetActive(true);
		}else if(newState == VelbebexElementState.HIDDEN){
			currentObject.SetActive(false);
		}
		currentState = newState;
	}
}
