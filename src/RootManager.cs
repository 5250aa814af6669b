/*
 * Tracks the controller connection each frame and, when disconnected, builds a static pointing ray
 * from the cursor. Update asks Pvr_UnitySDKAPI for the controller state, mapping 0 to Connect and
 * anything else to DisConnect. LateUpdate then acts on that state and draws the ray 100 units long
 * in the Scene view.
 */
using UnityEngine;
public class RootManager : MonoBehaviour
{
    private static RootManager _instance;
    public ConnectedState connectState= ConnectedState.Connect;
    public GameObject controllerGo;
    public GameObject cursor;
    public static Ray ray;

    Pvr_Controller pvr;
    public static RootManager Instance
    {
        get
        {
            // Reading Instance with no manager yet creates an empty "RootManger" object; Awake
            // also overwrites _instance, so the last one to wake wins.
            if (_instance == null)
            {
                GameObject root = new GameObject("RootManger");
                _instance = root.AddComponent<RootManager>();
            }
            return _instance;
        }
    }

    void Awake()
    {
        _instance = this;

    }

    void Update()
    {
       ConnectCheck();
    }

    private void LateUpdate()
    {
        ControllerAndCursor();
        
        Debug.DrawRay(ray.origin, ray.direction * 100, Color.red);
    }

    void ConnectCheck()
    {
        if (Pvr_UnitySDKAPI.Controller.UPvr_GetControllerState() == 0)
        {
            connectState = ConnectedState.Connect;
        }
        else
        {
            connectState = ConnectedState.DisConnect;
        }
    }

    void ControllerAndCursor()
    {
        switch (connectState)
        {
            // In the Connect state the ray and cursor are left untouched, so ray keeps its last
            // value.
            case ConnectedState.Connect:
                break;
            case ConnectedState.DisConnect:
                if (!cursor.gameObject.activeSelf)
                {
                    cursor.gameObject.SetActive(true);
                }
                ray = new Ray();
               
                // The ray starts at the cursor's parent and points along the cursor's forward
                // axis.
                ray.origin = cursor.transform.parent.position;
                ray.direction = cursor.transform.forward;
                break;
            default:
                Debug.LogError("error state");
                break;
        }
    }

    public enum ConnectedState
    {
        Connect,
        DisConnect,
    }
}
