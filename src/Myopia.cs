/*
 * The back button and InputManager.OnBack both reactivate "UserInfoScreen(Clone)" under "UI Root"
 * and destroy this screen. The HOME key or J destroys it without restoring that screen.
 */
using UnityEngine;
using Pvr_UnitySDKAPI;

public class Myopia : MonoBehaviour
{
    public GameObject BackBtn;
	// Use this for initialization
	void Start () 
    {
        UIEventListener.Get(BackBtn).onClick = BackbtnOnClick;
	}


    void OnEnable()
    {
        InputManager.instance.Release();
        InputManager.OnBack += OnBack;
    }

    void OnDisable()
    {
        // Unsubscribing stops the static event from calling into a destroyed screen.
        InputManager.OnBack -= OnBack;
    }
	// Update is called once per frame
	void Update () 
    {
        if (Controller.UPvr_GetKeyUp(Pvr_KeyCode.HOME) || Input.GetKeyDown(KeyCode.J))
        {
            Destroy(gameObject);
        }
	}

    private void BackbtnOnClick(GameObject obj)
    {
        OnBack();
    }

    private void OnBack()
    {
        GameObject gameObject = GameObject.Find("UI Root");
        GameObject UserInfoScreen = gameObject.transform.Find("UserInfoScreen(Clone)").gameObject;
        UserInfoScreen.SetActive(true);
        Destroy(this.gameObject);
    }
    

   
}
