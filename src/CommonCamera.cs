/*
 * Shows a live webcam feed on the cameraPrview mesh, toggled by keypad 2 and also hidden by
 * CANCEL. Start picks a camera and binds its texture without playing it. ShowCamera and HideCamera
 * start and stop the feed. Both keep the shared CameraData.IsCameraShow flag in step, and other
 * screens read that flag to skip their own CANCEL handling while the feed is up.
 */
using UnityEngine;


public class CommonCamera : MonoBehaviour {
    private WebCamTexture webCameraTexture;
    public GameObject cameraPrview;

    // Use this for initialization
    void Start () {
        try{
        CameraData.IsCameraShow = false;
        int nums = WebCamTexture.devices.Length;
        for(int i =0; i<nums ;i++){
            Debug.Log("has camera  "+ i);
            if(WebCamTexture.devices[i].isFrontFacing == false){
                // Each device that is not front-facing overwrites the earlier choice, so the last
                // such device in the list is used. With none, the texture stays null and
                // ShowCamera returns at once.
                webCameraTexture = new WebCamTexture(WebCamTexture.devices[i].name, 640, 480);
                // A scale of 1.6 by 1.2 keeps the 640x480 frame's 4:3 shape on the preview mesh.
                cameraPrview.transform.localScale = new Vector3(1.6f, 1.2f, 1f);
            }
        }
        cameraPrview.GetComponent<MeshRenderer>().material.mainTexture = webCameraTexture;
        Debug.Log("webCameraTexture.Play ()");
    }catch(UnityException ex){
            Debug.LogError("Exception calling method " + name + ": " + ex);
        }
    }

    void OnDestroy () {
          if (CameraData.IsCameraShow){
              HideCamera();
          }
    }

        // Update is called once per frame
        void LateUpdate () {
            // Branching on the flag means one keypad 2 press either hides or shows the feed, never
            // both in the same frame.
            if (CameraData.IsCameraShow) {//显示相机画面下，点击菜单键，取消录像
            if (Input.GetKeyDown(KeyCode.Keypad2) || VelbebexInput.GetKeyDown(PicoKeyCode.CANCEL)) {
                    HideCamera();
                }
            }else{//不显示相机画面下，热键打开相机
                if(Input.GetKeyDown(KeyCode.Keypad2)) ShowCamera();
            }
            
        }

    public void ShowCamera(){
        
         if (webCameraTexture == null) return;
         try{
            CameraData.IsCameraShow = true;
           cameraPrview.GetComponent<MeshRenderer>().material.mainTexture = webCameraTexture;
            this.cameraPrview.SetActive(true);
            webCameraTexture.Play();
         } catch (UnityException ex) {
            Debug.LogError("Exception calling method " + name + ": " + ex);
        }
    }

    public void HideCamera(){
        
        try{
            CameraData.IsCameraShow = false;
            webCameraTexture.Stop();
        }catch(UnityException ex){
            Debug.LogError("Exception calling method " + name + ": " + ex);
        }
        this.cameraPrview.SetActive(false);
        
    }
}
