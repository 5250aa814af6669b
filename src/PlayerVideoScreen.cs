/*
 * Builds the in-scene screen objects that show video and keeps them in step with the chosen screen
 * type. InitScreen destroys any previous screens. It then creates flat screens through PlayerMain
 * and CreateScreenObject, finds or creates the pair of 360 3D screens, or creates one 360 screen.
 * For the stereo types, HandleScreenObjUV remaps mesh UVs so each eye samples one half of the
 * frame. The static MediaWidth and MediaHeight and the mMaterial field should be set before
 * InitScreen, since CreateScreenObject sizes and textures new screens from them and records the
 * base scale that ScaleChangeVideo3D later multiplies.
 */
using UnityEngine;

public class PlayerVideoScreen : MonoBehaviour
{
	private GameObject leftScreen, rightScreen;
	private GameObject parentGo;
	
	private float mScreenRatio = PlayerConstants.StandardVideoRatio;
	private float scaleValue = 1f;
	public static int MediaWidth, MediaHeight;
	private Vector3 screenVector3;
	private PlayerConstants.ScreenType currentScreenType;
	
	public Material mMaterial;
	
    /// <summary>
    /// Each branch first releases leftScreen and rightScreen. The 2D and 3D branches reload the
    /// user scene when neither environment object exists, while the 360 branches destroy both
    /// environments instead.
    /// </summary>
    public void InitScreen(PlayerConstants.ScreenType screenType){
		VelbebexDebug.Log("[sam] InitScreen");

		switch (screenType) {
			case PlayerConstants.ScreenType.ScreenType2D: 
			{
				if((leftScreen != null)){
					// In 2D mode both fields can reference one object; Unity's overloaded null
					// check reports an immediately destroyed object as null, so the second check
					// then skips it.
					DestroyImmediate(leftScreen);
				}
				if((rightScreen != null)){
					DestroyImmediate(rightScreen);
				}

				if(MoreManage.SceneBeach == null && MoreManage.SceneCinima == null){
					PlayerMain.instance.loadUserScene();
				}
				
				parentGo = GameObject.Find(PlayerConstants.SCREEN_PLAYER_3D);
				// One object serves as both screens, and HandleScreenObjUV is not called, so it
				// shows the full frame.
				leftScreen = rightScreen = CreateScreenObject(PlayerConstants.ScreenNameFor2D, PlayerConstants.ScreenLayerFor2D);
				currentScreenType = PlayerConstants.ScreenType.ScreenType2D;
			} break;
				
   	 		case PlayerConstants.ScreenType.ScreenType3D:
			{
				if((leftScreen != null)){
					DestroyImmediate(leftScreen);
				}
				if((rightScreen != null)){
					DestroyImmediate(rightScreen);
				}
				
				if(MoreManage.SceneBeach == null && MoreManage.SceneCinima == null){
					PlayerMain.instance.loadUserScene();
				}
				
				leftScreen  = CreateScreenObject(PlayerConstants.ScreenNameForLeft, PlayerConstants.ScreenLayerForLeft);
				rightScreen = CreateScreenObject(PlayerConstants.ScreenNameForRight, PlayerConstants.ScreenLayerForRight);
				currentScreenType = PlayerConstants.ScreenType.ScreenType3D;
								
				VelbebexDebug.Log("leftScreen layer is:" + leftScreen.layer + ",rightScreen layer is:" + rightScreen.layer);
				
				this.HandleScreenObjUV();
			} break;

			case PlayerConstants.ScreenType.ScreenType3603DTB:
			case PlayerConstants.ScreenType.ScreenType3603DLR:
			{
				if((leftScreen != null)){
					DestroyImmediate (leftScreen);
				}
				if((rightScreen != null)){
					DestroyImmediate (rightScreen);
				}
				if(MoreManage.SceneBeach != null){
					DestroyImmediate(MoreManage.SceneBeach);
				}
				
				if(MoreManage.SceneCinima != null){
					DestroyImmediate(MoreManage.SceneCinima);
				}
				
				// Existing 360 3D screens are reused by name; PlayerMain creates them only when
				// either is missing, and the stored material is assigned only to newly created
				// ones.
				leftScreen  = GameObject.Find(PlayerConstants.SCREEN_PLAYER_3603D_LEFT);
				rightScreen = GameObject.Find(PlayerConstants.SCREEN_PLAYER_3603D_RIGHT);
				
				if(leftScreen == null || rightScreen == null){
					PlayerMain mMain = GameObject.Find("Main").GetComponent<PlayerMain>();
					mMain.CreateScreenFor3603D();
					
					leftScreen  = GameObject.Find(PlayerConstants.SCREEN_PLAYER_3603D_LEFT);
					rightScreen = GameObject.Find(PlayerConstants.SCREEN_PLAYER_3603D_RIGHT);
					
					leftScreen.GetComponent<Renderer>().material = mMaterial;
					rightScreen.GetComponent<Renderer>().material = mMaterial;
				}
				// Stores the exact TB or LR value because HandleScreenObjUV chooses the split
				// direction from it.
				currentScreenType = screenType;
				
				VelbebexDebug.Log("ScreenType3603D   leftScreen layer is:" + leftScreen.layer + ",rightScreen layer is:" + rightScreen.layer);
				
				this.HandleScreenObjUV();
			} break;

			case PlayerConstants.ScreenType.ScreenType360:
			case PlayerConstants.ScreenType.ScreenType180:
			{
				if((leftScreen != null)){
					DestroyImmediate(leftScreen);
				}
				if((rightScreen != null)){
					DestroyImmediate(rightScreen);
				}
				if(MoreManage.SceneBeach != null){
					DestroyImmediate(MoreManage.SceneBeach);
				}
				
				if(MoreManage.SceneCinima != null){
					DestroyImmediate(MoreManage.SceneCinima);
				}
				
				PlayerMain mMain = GameObject.Find("Main").GetComponent<PlayerMain>();
				// Only leftScreen is set and no UV split is applied; both 360 and 180 are then
				// recorded as ScreenType360.
				leftScreen = mMain.CreateScreen360();
				leftScreen.layer = PlayerConstants.ScreenLayerFor2D;
				
				currentScreenType = PlayerConstants.ScreenType.ScreenType360;
			} break;
				
			// Unknown leaves the existing screens and currentScreenType unchanged.
			default: break;
   		 }
	}
	
	/// <summary>
	/// Takes a fresh screen from PlayerMain, removes its MeshCollider and parents it under this
	/// object. It then fits portrait media and applies the material, name, layer and a 5%
	/// enlargement. The final scale is stored in screenVector3, so in 3D mode the second (right)
	/// call sets the base that ScaleChangeVideo3D uses.
	/// </summary>
	private GameObject CreateScreenObject(string screenObjName, int screenObjLayer){
		GameObject tempGameObj = GameObject.Find("Main").GetComponent<PlayerMain>().CreateScreenAndPlayer3D();
		if(tempGameObj.GetComponent<MeshCollider>() != null){
			VelbebexDebug.Log("Remove the collider!!!");
			Destroy(tempGameObj.GetComponent<MeshCollider>());
		}
		tempGameObj.transform.parent = this.transform;
		VelbebexDebug.Log("screenScale is:" + this.gameObject.transform.localScale + ",tempGameObj width is:" + tempGameObj.GetComponent<Renderer>().bounds.size.x);
		VelbebexDebug.Log("MediaWidth:"+ MediaWidth + "    MediaHeight" + MediaHeight); 

        // Landscape or square media (width at least height) keeps the prefab's scale; a zero
        // height with a positive width gives infinity and also lands here.
        if((MediaWidth*1.0f / MediaHeight) > 1 || ((float)MediaWidth*1.0f / MediaHeight) == 1)
        {

        }
        else
        {
            float tempx = tempGameObj.transform.localScale.x;
            float tempy = tempGameObj.transform.localScale.y;
            
			//全屏适配视屏的宽高比
			mScreenRatio = MediaHeight * 1.0f / MediaWidth; // 1.7778
			VelbebexDebug.LogError("the screenRatio is :" + mScreenRatio);
			float lastWidth = mScreenRatio * tempx;
			
			// This height-from-width scale survives only when the ratio equals the standard; in
			// this branch the ratio exceeds 1, so the next block replaces it.
			tempGameObj.transform.localScale = new Vector3(tempx, mScreenRatio * tempx, 1);

			if(mScreenRatio == PlayerConstants.StandardVideoRatio){
			}else if(mScreenRatio > PlayerConstants.StandardVideoRatio){
				// Keeps the prefab height and narrows the width to height / ratio; e.g. 1080x1350
				// media gives ratio 1.25, and a prefab y of 1 yields (0.8, 1, 1).
				tempGameObj.transform.localScale = new Vector3(tempy / mScreenRatio, 1 * tempy, 1);
				VelbebexDebug.Log("After scale----tempGameobj localscale is:1" + tempGameObj.transform.localScale);
			}
			VelbebexDebug.LogError("the result is :" + (tempGameObj.GetComponent<Renderer>().bounds.size.x / tempGameObj.GetComponent<Renderer>().bounds.size.y));
            VelbebexDebug.LogError("tempgameobj local pos:" + tempGameObj.transform.localPosition);
        }

        VelbebexDebug.Log("After scale----tempGameobj localscale is:" + tempGameObj.transform.localScale + ",tempGameobj width is:" + tempGameObj.GetComponent<Renderer>().bounds.size.x+",tempGameObj height is:" + tempGameObj.GetComponent<Renderer>().bounds.size.y);
		tempGameObj.GetComponent<Renderer>().material = mMaterial;
        

		tempGameObj.name = screenObjName;
		tempGameObj.layer = screenObjLayer;

		// Enlarges all axes by 5%, e.g. (0.8, 1, 1) becomes (0.84, 1.05, 1.05).
		tempGameObj.transform.localScale = tempGameObj.transform.localScale * 1.05f;

		screenVector3 = tempGameObj.transform.localScale;
		
		return tempGameObj;
	}
	
	/**
	 * @function  If 3D, handle the uv of screenObjs;
	 */
	private void HandleScreenObjUV(){
		// Remaps each vertex UV into one half of the texture: u * 0.5 maps 0–1 to 0–0.5, and 0.5 +
		// u * 0.5 maps it to 0.5–1. For every matching case the left and right screens get
		// opposite halves, and a VideoType cast to 0 is treated like PVR_MOVIE_3D. UVs that match
		// no branch are written back unchanged.
		Debug.Log("currentScreenType:" + currentScreenType);
		
		// Both screens must exist; otherwise the method returns without changing either mesh.
		if(leftScreen == null || rightScreen == null){
			VelbebexDebug.Log("(handleScreenObjUV) Either leftScreen or rightScreen is not created!");
			return;
		}
		
		Debug.Log("currentScreenType:" + currentScreenType + "    PlayerMediaInfo.VideoType:" + PlayerMediaInfo.VideoType);
		
		// MeshFilter.mesh gives this renderer its own mesh instance and uv returns a copy, so the
		// edited array must be written back, and editing one screen does not alter the other.
		Vector2[] uv = leftScreen.GetComponent<MeshFilter>().mesh.uv;
		for (int i=0; i<uv.Length; i++){
			if(currentScreenType == PlayerConstants.ScreenType.ScreenType3D && PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D || 
					currentScreenType == PlayerConstants.ScreenType.ScreenType3D && (int)PlayerMediaInfo.VideoType == 0){
				uv[i].x *= 0.5f;
			}else if(currentScreenType == PlayerConstants.ScreenType.ScreenType3D && PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D_RIGHTLEFT){
				uv[i].x = 0.5f + uv[i].x * 0.5f;
			}else if(currentScreenType == PlayerConstants.ScreenType.ScreenType3D && PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D_UPDOWN){
				uv[i].y = 0.5f + uv[i].y * 0.5f;
			}else if(currentScreenType == PlayerConstants.ScreenType.ScreenType3D && PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D_DOWNUP){
				uv[i].y *= 0.5f;
			}else if(currentScreenType == PlayerConstants.ScreenType.ScreenType3603DTB && (PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_UPDOWN || 
					PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D180_UPDOWN)){
				uv[i].y = 0.5f + uv[i].y * 0.5f;
			}else if(currentScreenType == PlayerConstants.ScreenType.ScreenType3603DTB && (PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_DOWNUP ||
					PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D180_DOWNUP)){
				uv[i].y *= 0.5f;
			}else if(currentScreenType == PlayerConstants.ScreenType.ScreenType3603DLR && (PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D180_LEFTRIGHT ||
					PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_LEFTRIGHT)){
				uv[i].x = 0.5f + uv[i].x * 0.5f;
			}else if(currentScreenType == PlayerConstants.ScreenType.ScreenType3603DLR && (PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_RIGHTLEFT ||
					PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D180_RIGHTLEFT)){
				uv[i].x *= 0.5f;
			}
		}
		leftScreen.GetComponent<MeshFilter>().mesh.uv = uv;
		
		uv = rightScreen.GetComponent<MeshFilter>().mesh.uv;
		for (int i=0; i<uv.Length; i++){
			if(currentScreenType == PlayerConstants.ScreenType.ScreenType3D && PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D || 
					currentScreenType == PlayerConstants.ScreenType.ScreenType3D && (int)PlayerMediaInfo.VideoType == 0){
				uv[i].x = 0.5f + uv[i].x * 0.5f;
			}else if(currentScreenType == PlayerConstants.ScreenType.ScreenType3D && PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D_RIGHTLEFT){
				uv[i].x *= 0.5f;
			}else if(currentScreenType == PlayerConstants.ScreenType.ScreenType3D && PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D_UPDOWN){
				uv[i].y *= 0.5f;
			}else if(currentScreenType == PlayerConstants.ScreenType.ScreenType3D && PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D_DOWNUP){
				uv[i].y = 0.5f + uv[i].y * 0.5f;
			}else if(currentScreenType == PlayerConstants.ScreenType.ScreenType3603DTB && (PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_UPDOWN || 
					PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D180_UPDOWN)){
				uv[i].y *= 0.5f;
			}else if(currentScreenType == PlayerConstants.ScreenType.ScreenType3603DTB && (PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_DOWNUP ||
					PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D180_DOWNUP)){
				uv[i].y = 0.5f + uv[i].y * 0.5f;
			}else if(currentScreenType == PlayerConstants.ScreenType.ScreenType3603DLR && (PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D180_LEFTRIGHT ||
					PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_LEFTRIGHT)){
				uv[i].x *= 0.5f;
			}else if(currentScreenType == PlayerConstants.ScreenType.ScreenType3603DLR && (PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_RIGHTLEFT ||
					PlayerMediaInfo.VideoType == MovieType.PVR_MOVIE_3D180_RIGHTLEFT)){
				uv[i].x = 0.5f + uv[i].x * 0.5f;
			}
		}
		rightScreen.GetComponent<MeshFilter>().mesh.uv = uv;
	}

	/// <summary>
	/// For value in (0,1) it scales the screens by 1.2499999 * value + 0.85 but returns 1.3 * value
	/// + 0.85; e.g. 0.5 scales by 1.475 and returns 1.5. Negative values return 0, and 0 or values
	/// of at least 1 return 2, without rescaling. The returned value is reported to BigDataManager
	/// along with the movie id, sent as "0" for local files, and the title.
	/// </summary>
	public float AdjustChangeVideo3D(float value)
	{
		if(value > 0 && value<1)
		{
			this.ScaleChangeVideo3D(1.2499999f * value + 0.85f);
			scaleValue = 1.3f * value + 0.85f;
		}
		else if(value<0)
		{
			scaleValue =0f;
		}
		else
		{
			scaleValue =2;
		}
		
		SingleTon<BigDataManager>.Instance.SetScreenSize (scaleValue);
		SingleTon<BigDataManager>.Instance.NestAgent ("clickPanel", "onceSize", 
            new string[]{"mid",(SingletonForInstance<MovieData>.Instance.PlayModel.Provider==MovieProvider.PVR_PROVIDER_LOCAL?"0":SingletonForInstance<MovieData>.Instance.PlayModel.Mid),
			"name",SingletonForInstance<MovieData>.Instance.PlayModel.Title
        });
		return scaleValue;
	}
	
	/// <summary>
	/// Multiplies the base scale saved by CreateScreenObject, not the current one, so repeated
	/// calls do not compound. Factors outside [1.04, 2.1) are ignored, which from
	/// AdjustChangeVideo3D means inputs below about 0.152. Both screens get the same vector.
	/// </summary>
	public void ScaleChangeVideo3D(float value){
		if (value >= 1.04f && value <2.1f) {
			Transform right;
			float x;
			float y;
			Vector3 scale;
			right = rightScreen.transform;
			x = screenVector3.x * value;
			y = screenVector3.y * value;
			scale = leftScreen.transform.localScale;
			Vector3 v3 = new Vector3(x, y,scale.z);
			leftScreen.transform.localScale = v3 ;
			right.localScale = v3;
		}
	}
	
	/// <summary>
	/// Returns early only when both screens are missing; the material is also stored so screens
	/// created later use it.
	/// </summary>
	public void SetMaterial(Material material){
		if(leftScreen == null && rightScreen == null){
			VelbebexDebug.Log("(setMaterial) Either leftScreen or rightScreen is not created!");
			return;
		}
		
		if((leftScreen != null)){
			leftScreen.GetComponent<Renderer>().material = material;
		}
		if((rightScreen != null)){
			rightScreen.GetComponent<Renderer>().material = material;
		}
		
		mMaterial = material;         
	}

	/// <summary>
	/// CreateScreenObject overwrites this value whenever it sizes portrait media.
	/// </summary>
	public void SetScreenRatio(float ratio)
	{
		mScreenRatio = ratio;
	}
	
	public PlayerConstants.ScreenType GetCurrentScreenType(){
		return currentScreenType;
	}
	
	public GameObject getLeftScreenGameObject(){
		return leftScreen;
	}
	
	public GameObject getRightScreenGameObject(){
		return rightScreen;
	}
	

}
