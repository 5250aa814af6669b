using UnityEngine;

public class CameraScript : MonoBehaviour {
	private WebCamTexture webCameraTexture;//摄像头源
	public GameObject cameraPrview;

	// Use this for initialization
	void Start () {

		// If there are several rear cameras the last one wins; with none the texture stays null,
		// and Play is skipped.
		for(int i=0;i<WebCamTexture.devices.Length;i++){
			Debug.Log("has camera  " + i);
			if(WebCamTexture.devices[i].isFrontFacing == false){
				webCameraTexture = new WebCamTexture(WebCamTexture.devices[i].name,640,480);
				// The 1.6:1.2 scale keeps the 640x480 (4:3) aspect.
				cameraPrview.transform.localScale = new Vector3(1.6f,1.2f,1f);
			}
		}
		//把摄像头的输出给预览窗口
		cameraPrview.GetComponent<MeshRenderer>().material.mainTexture = webCameraTexture;
		//开始摄像头拍摄
		try{
			if(webCameraTexture != null) webCameraTexture.Play();
		}catch(UnityException e){
			Debug.LogError("Exception calling method " + this.name + ": " + e);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ShowCamera(){
		try{
			webCameraTexture.Play();
		}catch(UnityException e){
			Debug.LogError("Exception calling method " + this.name + ": " + e);
		}
	}

	public void HideCamera(){
		try{
			webCameraTexture.Stop();
		}catch(UnityException e){
			Debug.LogError("Exception calling method " + this.name + ": " + e);
		}
	}

	void OnDisable(){
		//万一是用返回键退出的软件，要关闭摄像头的实时画面。
		if(webCameraTexture != null) webCameraTexture.Stop();
	}
}
