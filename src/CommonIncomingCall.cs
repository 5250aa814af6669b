using UnityEngine;

/// <summary>
/// Keypad5 fades in the incoming-call picture, then fades it out after 2 seconds.
/// </summary>
public class CommonIncomingCall : MonoBehaviour {

    public GameObject incomingCallPic;
    // Use this for initialization
    void Start () {
    
    }
    
    // Update is called once per frame
    void Update () {
        if (Input.GetKeyDown (KeyCode.Keypad5)){
            TweenAlpha.Begin(incomingCallPic, 0.3f, 1f);
            // Each press queues another HideCallToast, so repeated presses give several fade-outs.
            Invoke("HideCallToast", 2);
        }
    }
    private void HideCallToast(){
        TweenAlpha.Begin(incomingCallPic, 0.3f, 0f);
    }
}
