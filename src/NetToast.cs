/*
 * Shows a short network message on the object it is attached to. Show fades the toast in, sets the
 * label text, and schedules HideToast two seconds later to fade it out; IsShow reports whether it
 * is currently up. The static properties return localized message texts.
 */
using UnityEngine;

public class NetToast : MonoBehaviour
{
    private GameObject Toast;
    private UILabel label;
    private bool show = false;

    public static string NetConnect{
        get { return Localization.Get("Net_MobileConnect");}
    }

    public static string NetDisonnect{
        get { return Localization.Get("Net_Disconnect"); }
    }

    public static string Login{
        get { return Localization.Get("Net_NotLogin"); }
    }

    public static string ListDisabled{
        get { return Localization.Get("Net_ListDownloadDisabled"); }
    }

    public static string DataError{
        get { return Localization.Get("Net_DataError"); }
    }

    void Start()
    {
        Toast = this.gameObject;
        label = GameObject.Find("UI Root/NetInfo/Label").GetComponent<UILabel>();
    }

    void Update()
    {
    }

    public void Show(string str)
    {
        TweenAlpha.Begin(Toast, 0.3f, 1);
        // The text is wrapped in NGUI color markup.
        label.text = "[f9e800]" + str + "[-]";
        
        // Stays true from Show until HideToast; DetailPoster reads it to treat a second click
        // differently.
        show = true;
        Invoke("HideToast", 2.0f);
    }

    private void HideToast()
    {
        TweenAlpha.Begin(Toast, 0.3f, 0);
        show = false;
    }

    public bool IsShow()
    {
        return show;
    }
}
