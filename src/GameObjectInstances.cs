/*
 * Holds scene objects in static fields so other scripts can reach them without doing their own
 * lookups. Awake resolves five of them by name with GameObject.Find, which yields null for a
 * missing or inactive object. Start then fades the camera in and loads the default poster texture,
 * so DefaultImage is still null while other scripts run their Awake.
 */
using UnityEngine;

public class GameObjectInstances : MonoBehaviour {
	
	public  static GameObject BorderCollider;
	public  static GameObject BackgroundCollider;
	public  static GameObject MaskColliderLeft;
	public  static GameObject MaskColliderRight;
	public  static GameObject BorderOpenButton;
	public  static GameObject BorderOpenSprite;
	public  static GameObject BorderOpenLabel;
	public  static Texture2D DefaultImage;
	public  static GameObject GameDetailPage;
	public  static GameObject CornerTag;
	
	
	void Awake(){
		VelbebexDebug.Log("GameObjectInstances Awake!");
		BorderCollider = GameObject.Find("BorderCollider");
		BackgroundCollider = GameObject.Find("BackgroundCollider");
		MaskColliderLeft = GameObject.Find("MaskColliderLeft");
		MaskColliderRight = GameObject.Find("MaskColliderRight");
		CornerTag = GameObject.Find("CornerTag");
	}
	// Use this for initialization
	void Start () {
		CameraFader.Instance.FadeIn (1.0f);
		DefaultImage = Resources.Load("Games/game_poster_default") as Texture2D;
	}
	
}
