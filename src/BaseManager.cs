/*
 * Base MonoBehaviour for screen managers. Active and Inactive set the isActive, isPickUp and
 * isReceiverKeyEvent flags together. The other virtual hooks do nothing until a subclass overrides
 * them.
 */
using UnityEngine;

public class BaseManager : MonoBehaviour {
	
	public string TAG="Settings";
	public int Layer;
	public bool isActive;
	public bool isPickUp;
	public bool isReceiverKeyEvent;
	public Vector3 cursorPosition;
	public GameObject  currentPickUpObj;

    protected int currentAction;
	
	virtual public void Init()
	{
		
	}
	
	virtual public void Active()
	{
		isActive = true;
		isPickUp = true;
		isReceiverKeyEvent = true;
	}
	
	virtual public void Inactive()
	{
		isActive = false;
		isPickUp = false;
		isReceiverKeyEvent = false;
	}
	
	virtual public void HandlePickUp ()
    {
		
	}
	
	virtual public void HandleTouchEvent ()
    {

	}

	virtual public void KeyDown(string keyCode)
    {
	
	}


    /// <summary>
    /// When the action reported by Android differs from currentAction, scene 0 is loaded
    /// asynchronously. The new action is stored in either case, so a repeated value does not
    /// reload.
    /// </summary>
    virtual public void UpdateScene()
    {
        int action = 0;
        PicoUnityActivity.CallObjectMethod<int>(ref action, "getCurrentAction");
        Debug.Log("BaseManager---->action get From Android is:" + action);
        if (currentAction != action)
        {
             Application.LoadLevelAsync(0);
        }
        currentAction = action;
    }

    virtual public void setCurrentAction(int action)
    {
        Debug.Log("setCurrentAction:" + action);
        currentAction = action;
    }
}
