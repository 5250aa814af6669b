/*
 * Click handler for a list poster. On click it resolves the entry's real play address through a
 * native call and checks the network status. It then either launches the native video player or
 * shows a NetToast message. Start registers the handlers with UIEventListener and finds the toast
 * object by its path.
 */
using UnityEngine;

public class DetailPoster : MonoBehaviour
{
    private GameObject Toast;
    private const string zenvidex = "zenvidexServer";
    public DetailPoster()
    {
    }

    void Start()
    {
        UIEventListener.Get(this.gameObject).onClick = onClick;
        UIEventListener.Get(this.gameObject).onHover = onHover;
        Toast = GameObject.Find("UI Root/NetInfo");
    }

    void Update()
    {
    }

    private void onClick(GameObject obj)
    {
        DetailListItem item = obj.GetComponent<DetailListItem>();
        Debug.Log("DetailPoster     onClick " + item.Model.Name);
        bool ret = false;

        string live = "unknown";
        string realUrl = "unknown"; 

        Debug.Log("cid=null  tvID=" + item.Model.ID + " VideoName=" + item.Model.Name + " PlayUrl=" + item.Model.URL);
        PicoUnityActivity.CallObjectMethod<string>(ref realUrl, "getHuaShuVideoRealPlayURL", string.Empty, item.Model.ID, item.Model.Name, item.Model.URL);
        Debug.Log("realUrl is " + realUrl);

        // Status 1 launches the player at once. Status 0 shows the mobile-connection toast on the
        // first click and launches only if clicked again while that toast is still shown. Status
        // -1 shows only the disconnect toast, and any other value does nothing.
        int net = -1;
        PicoUnityActivity.CallObjectMethod<int>(ref net, "getNetStatus");
        if (net == 1)
        {
            PicoUnityActivity.CallObjectMethod<bool>(ref ret, "startActivityForUnity", "videoplayer", realUrl, zenvidex, "2DVideo", live, live, item.Model.Name);
        }
        else if(net==0)
        {
            if (!Toast.GetComponent<NetToast>().IsShow())
            {
                Toast.GetComponent<NetToast>().Show(NetToast.NetConnect);
            }
            else
            {
                PicoUnityActivity.CallObjectMethod<bool>(ref ret, "startActivityForUnity", "videoplayer", realUrl, zenvidex, "2DVideo", live, live, item.Model.Name);
            }
        }
        else if(net==-1)
        {
            if (!Toast.GetComponent<NetToast>().IsShow())
            {
                Toast.GetComponent<NetToast>().Show(NetToast.NetDisonnect);
            }
        }
    }

    private void onHover(GameObject obj, bool isHover)
    {
        if (isHover)
        {
            Debug.Log("DetailPoster     onHover");
        }
        else
        {
        }
    }
}
