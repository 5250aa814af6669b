/*
 * Personal center page with help, feedback and about-us buttons that each fill a shared foreground
 * text, show the foreground overlay and set the static status code. Start finds the overlay pieces
 * and the buttons by name, hides the overlay and wires the clicks. Status works as a lock: every
 * handler returns unless it is 0, and nothing in this class sets it back.
 */
using UnityEngine;

public class PersonalCenterMainControll : MonoBehaviour {
	
	public static bool isMainPage = true;

	private static AndroidJavaObject velbebexUnityAcvity = null;

	private PersonalCenterVersionManager versionManager;
	private GameObject ForgroundPlane;
	private GameObject ForgroundText;
	private GameObject ForgroundPic;

	//status : 0 none, 1: isUpdating 2: userfeed, 3: help, 4:aboutus 
	static public int status = 0;

	private GameObject helpObj;
	private GameObject aboutUsObj;

	// Use this for initialization
	void Start () {
		// GameObject.Find only returns active objects, so the overlay pieces must be active when
		// Start runs; they are hidden right after and reached later through these cached
		// references.
		ForgroundPlane = GameObject.Find("ForgroundPlane");
		ForgroundText = GameObject.Find("ForgroundText");
		ForgroundPic = GameObject.Find("ForgroundPic");
		ForgroundPlane.SetActive (false);
		ForgroundText.SetActive (false);
		ForgroundPic.SetActive (false);


		GameObject userFeedObj = GameObject.Find("/UI Root/PersonalCenterUserFeedback");

		if(userFeedObj != null)
		{
			// Uses += so any handler already on this listener stays; the help and about-us hooks
			// replace theirs.
			UIEventListener.Get(userFeedObj).onClick += UserFeedClick;
		}

		helpObj = GameObject.Find ("/UI Root/PersonalCenterHelp");
		if(helpObj != null){
			UIEventListener.Get(helpObj).onClick = HelpClick;
		}

		aboutUsObj = GameObject.Find ("/UI Root/PersonalCenterAboutUs");
		if(aboutUsObj != null){
			UIEventListener.Get (aboutUsObj).onClick = AboutUsClick;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnGUI()
	{
	}

	void HelpClick(GameObject obj)
	{
		// Another overlay is already open (status not 0), so this click is ignored.
		if(status != 0)
		{
			return;
		}

		ForgroundText.GetComponent<EasyFontTextMesh>().Text = "帮助帮助帮助帮助帮助\n" +
			"帮助帮助帮助帮助帮助\n" +
				"帮助帮助帮助帮助帮助\n" +
				"帮助帮助帮助帮助帮助\n" +
				"帮助帮助帮助帮助帮助\n";
		ForgroundPlane.SetActive(true);
		ForgroundText.SetActive(true);

		status = 3;
	}

	void UserFeedClick(GameObject obj)
	{
		if(status != 0)
		{
			return;
		}
		ForgroundText.GetComponent<EasyFontTextMesh>().Text = "请联系星光影院QQ群\n" +"12345678";
		ForgroundPlane.SetActive(true);
		ForgroundText.SetActive(true);

		status = 2;
	}

	void AboutUsClick(GameObject obj)
	{
		if(status != 0)
		{
			return;
		}
		ForgroundText.GetComponent<EasyFontTextMesh>().Text = "© 2015VRSTUDIO.EXAMPLE\n版本 1.0.4（481518）\n世界这么大 	 我要去看看\n";
		
		ForgroundPlane.SetActive(true);
		ForgroundText.SetActive(true);
		// About-us is the only view that also shows the picture.
		ForgroundPic.SetActive(true);
		status = 4;
	}

}
