using UnityEngine;

/// <summary>
/// F12 fades in the welcome picture and fades it out after 3 seconds.
/// </summary>
public class CommonWelcomeLark : MonoBehaviour {

    public GameObject welcome;
    // Use this for initialization
    void Start () {
    
    }
    
    // Update is called once per frame
    void Update () {
        if (Input.GetKeyDown (KeyCode.F12)){
            TweenAlpha.Begin(welcome, 0.5f, 1f);
            // Each press queues its own HideToast.
            Invoke("HideToast", 3);
        }
    }
    private void HideToast(){
        TweenAlpha.Begin(welcome, 0.5f, 0f);
    }
}
