/*
 * Wires hover and click handlers onto two home-menu buttons found by scene path, swaps their
 * textures on hover, and on click sends a numeric code to the "VideoMainControl" object before
 * hiding the home menu through VideoHomeControl. Start must run first, because both handlers
 * compare the incoming object against the fields it fills.
 */
using UnityEngine;

public class HomeBtnClick : MonoBehaviour
{    
    private GameObject localVideoBtn;
    private GameObject videoOnlineBtn;
    private GameObject immerseVideoBtn;
    private GameObject videoControl;
    // Use this for initialization
    void Start()
    {
		// GameObject.Find with a full path returns null if any segment of the hierarchy differs,
		// so listeners are attached only when the object is found.
		localVideoBtn = GameObject.Find ("videoMainHome/movies_ui(20150703)/b/pPlane28/pPlane21 1");
		if (localVideoBtn != null) {
			// UIEventListener.Get returns the listener component on the object, adding one if it
			// is absent.
			UIEventListener.Get (localVideoBtn).onHover = OnButtonHover;
			UIEventListener.Get (localVideoBtn).onClick = OnButtonClick;
		}

		videoOnlineBtn = GameObject.Find ("videoMainHome/movies_ui(20150703)/a/pPlane24");

		immerseVideoBtn = GameObject.Find ("videoMainHome/movies_ui(20150703)/a/pPlane23");
		if (immerseVideoBtn != null) {
			UIEventListener.Get(immerseVideoBtn).onHover = OnButtonHover;
			UIEventListener.Get(immerseVideoBtn).onClick = OnButtonClick;
		}

		// OnButtonClick calls SendMessage on this object, so it must be found before the first
		// click.
		videoControl = GameObject.Find ("VideoMainControl");
		
	}
    // Update is called once per frame
    void Update()
    {
		
    }
	/// <summary>
	/// Each hover change loads the texture from Resources again; a true isOver selects the pressed
	/// or hover image and false restores the normal one.
	/// </summary>
	public void OnButtonHover(GameObject obj,bool isOver){
		if (obj == localVideoBtn) {
			if (isOver) {
				obj.GetComponent<Renderer> ().material.mainTexture = Resources.Load ("home/home_local_pressed_btn", typeof(Texture)) as Texture;
			} else {
				obj.GetComponent<Renderer> ().material.mainTexture = Resources.Load ("home/home_local_normal_btn", typeof(Texture)) as Texture;
			}
		}
		if (obj == videoOnlineBtn) {
			if (isOver) {
				obj.GetComponent<Renderer> ().material.mainTexture = Resources.Load ("home/home_video_hover_btn", typeof(Texture)) as Texture;
			} else {
				obj.GetComponent<Renderer> ().material.mainTexture = Resources.Load ("home/home_video_normal_btn", typeof(Texture)) as Texture;
			}
		}
		if (obj == immerseVideoBtn) {
			if (isOver) {
				obj.GetComponent<Renderer> ().material.mainTexture = Resources.Load ("home/home_immerse_pressed_btn", typeof(Texture)) as Texture;
			} else {
				obj.GetComponent<Renderer> ().material.mainTexture = Resources.Load ("home/home_immerse_normal_btn", typeof(Texture)) as Texture;
			}
		}
	}

	public void OnButtonClick(GameObject obj){
		if (obj == localVideoBtn) {
			// The receiver's OnMessage method gets 101 for the local button and 102 for the
			// immerse button.
			videoControl.SendMessage ("OnMessage", 101);
		} else if (obj == immerseVideoBtn) {
			videoControl.SendMessage ("OnMessage", 102);
		}
		// This runs for every click, matched or not, and deactivates the home menu root.
		VideoHomeControl.FadeOut ();
	}
}
