using UnityEngine;

public class LoadingIconCtl : MonoBehaviour {
	
	/// <summary>
	/// Static, so ShowLoading always drives the most recently awakened instance, whichever instance
	/// it is called on.
	/// </summary>
	private static GameObject mGameObject = null;
	private static bool isLoading;
	void Awake()
	{
		mGameObject = this.gameObject;
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/**
     *  This method is used to control the show,if the parameter is true and the gameobject is not
     *  show,the object will show or,when true the gameObject is show,show again(just show), Revers true.
     * @param isShow if is true. Show Waiting , or close. 
     */
	public void ShowLoading(bool isShow)
	{
		// The texture and the spin tween are switched together, so the icon never spins while
		// hidden.
		if(isShow)
		{
			mGameObject.GetComponent<UITexture>().enabled = true;
			mGameObject.GetComponent<TweenRotation>().enabled = true;
			isLoading = true;
		}
		else
		{
			mGameObject.GetComponent<UITexture>().enabled = false;
			mGameObject.GetComponent<TweenRotation>().enabled = false;
			isLoading = false;
		}
	}
	
	/// <summary>
	/// Reflects the last ShowLoading call on any instance.
	/// </summary>
	public static bool GetLoadingState()
	{
		return isLoading;
	}
}
