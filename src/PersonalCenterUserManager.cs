/*
 * Login panel: Start finds the login, status and loading objects, hides the last two and wires the
 * login button. A click only shows the loading spinner; the two-argument httpCallBack then swaps
 * the login view for the status view and hides the spinner.
 */
using UnityEngine;


public class PersonalCenterUserManager : MonoBehaviour , ICallBack{

	private ProfileWebAPI profileAPI = new ProfileWebAPI();
	public bool isLoginInOK = false;

	private GameObject userLoginIn;
	private GameObject UserLoginInStatus;

	private GameObject loadingObj;
	private bool isLoading = false;

	// Use this for initialization
	void Start () {
		userLoginIn = GameObject.Find("/UI Root/UserLoginIn");
		UserLoginInStatus = GameObject.Find ("/UI Root/UserLoginInStatus");
		loadingObj = GameObject.Find ("ProflieLoadingPlane");

		UserLoginInStatus.SetActive (false);
		loadingObj.SetActive (false);

		GameObject LoginInObj = GameObject.Find ("/UI Root/UserLoginIn/LoginIn");
		if(LoginInObj != null){
			UIEventListener.Get(LoginInObj).onClick = LoginInClick;
		}
	}
	
	// Update is called once per frame
	void Update () {

	}

	void LoginInClick(GameObject obj){
		//加载圈圈
		isLoading = true;
		loadingObj.SetActive (isLoading);
	}

	public void httpCallBack(string key, string result){

		// Any reply, whatever its key or result, is taken as a successful login.
		isLoginInOK = true;

		if(isLoginInOK){
			userLoginIn.SetActive (false);
			UserLoginInStatus.SetActive (true);
		}

		isLoading = false;
		loadingObj.SetActive (isLoading);
	}

	public void httpCallBack(string result)
	{

	}
}
