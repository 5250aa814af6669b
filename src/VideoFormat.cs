/*
 * Video format settings panel. Init, called from Start, attaches NGUI click and hover handlers to
 * eight format buttons and a close button. A format click sets PlayerMediaInfo.VideoType and then
 * calls Native_GetAction with a code. That code picks the PlayerMain player type and then creates
 * the player scene. Close hides the panel and broadcasts ChangeVideoFormat with
 * ScreenType.Unknown.
 */
using UnityEngine;
using Pvr_UnitySDKAPI;

public class VideoFormat : MonoBehaviour
{
    public GameObject SettingsPanel;
    public GameObject updown360;
    public GameObject leftright360;
    public GameObject leftright180;
    public GameObject quanjing360;
    public GameObject quanjing180;
    public GameObject _2D;
    public GameObject updown3D;
    public GameObject leftright3D;
    public GameObject mbtnClose;
    void Start()
    {
        Init();
    }

    public void Init()
    {

        // Handlers are assigned with =, so running Init again replaces them rather than stacking
        // duplicates.
        UIEventListener.Get(mbtnClose).onClick = OnClickClose;
        UIEventListener.Get(updown360).onClick = ButtonOnClick;
        UIEventListener.Get(leftright360).onClick = ButtonOnClick;
        UIEventListener.Get(leftright180).onClick = ButtonOnClick;
        UIEventListener.Get(quanjing360).onClick = ButtonOnClick;
        UIEventListener.Get(quanjing180).onClick = ButtonOnClick;
        UIEventListener.Get(_2D).onClick = ButtonOnClick;
        UIEventListener.Get(updown3D).onClick = ButtonOnClick;
        UIEventListener.Get(leftright3D).onClick = ButtonOnClick;

        UIEventListener.Get(updown360).onHover = ButtonOnHover;
        UIEventListener.Get(leftright360).onHover = ButtonOnHover; ;
        UIEventListener.Get(leftright180).onHover = ButtonOnHover;
        UIEventListener.Get(quanjing360).onHover = ButtonOnHover;
        UIEventListener.Get(quanjing180).onHover = ButtonOnHover;
        UIEventListener.Get(_2D).onHover = ButtonOnHover;
        UIEventListener.Get(updown3D).onHover = ButtonOnHover;
        UIEventListener.Get(leftright3D).onHover = ButtonOnHover;
    }

    void OnClickClose(GameObject go)
    {

        SettingsPanel.gameObject.SetActive(false);
        // The panel is hidden first, then the Unknown screen type goes out through
        // ChangeVideoFormat.
        ChangeVideoFormat(PlayerConstants.ScreenType.Unknown);

    }

    void ButtonOnHover(GameObject go, bool ispress)
    {

        // Each button needs a child named Sprite with a UISprite, otherwise sp is null and the
        // colour change throws.
        UISprite sp = go.transform.FindChild("Sprite").GetComponent<UISprite>();
        if (ispress)
        {
            // On hover the sprite turns RGB 0, 194, 203 out of 255; on leaving it goes back to
            // white.
            sp.color = new Color(0f, 194f / 255f, 203f / 255f);
        }
        else
        {
            sp.color = Color.white;
        }
    }

    public void ButtonOnClick(GameObject go)
    {

        // Codes used: updown360, leftright360 and leftright180 send 2, the two quanjing buttons
        // send 3, _2D sends 4, and the two 3D buttons send 1. Any other object changes nothing.
        if (go == updown360)
        {

            PlayerMediaInfo.VideoType = MovieType.PVR_MOVIE_UPDOWN;
            Native_GetAction("2");
        }
        else if (go == leftright360)
        {
            PlayerMediaInfo.VideoType = MovieType.PVR_MOVIE_LEFTRIGHT;
            Native_GetAction("2");
        }

        else if (go == leftright180)
        {
            PlayerMediaInfo.VideoType = MovieType.PVR_MOVIE_3D180_LEFTRIGHT;
            Native_GetAction("2");
        }

        else if (go == quanjing360)
        {
            PlayerMediaInfo.VideoType = MovieType.PVR_MOVIE_360;
            Native_GetAction("3");
        }

        else if (go == quanjing180)
        {
            PlayerMediaInfo.VideoType = MovieType.PVR_MOVIE_180;
            Native_GetAction("3");
        }

        else if (go == _2D)
        {
            PlayerMediaInfo.VideoType = MovieType.PVR_MOVIE_2D;
            Native_GetAction("4");
        }


        else if (go == updown3D)
        {
            PlayerMediaInfo.VideoType = MovieType.PVR_MOVIE_3D_UPDOWN;
            Native_GetAction("1");
        }

        else if (go == leftright3D)
        {
            PlayerMediaInfo.VideoType = MovieType.PVR_MOVIE_3D;
            Native_GetAction("1");
        }



    }

    public void Native_GetAction(string action)
    {
        VelbebexDebug.Log("[dawn player] Native_GetAction_home");

        // 1 and 4 both select Player3D, 2 and 5 select Player3603D, and 3 selects Player360. An
        // unknown code leaves the player type unchanged.
        switch (action)
        {


            case "1":
                //2D3D播放器
                PlayerMain.SetPlayerType(PlayerType.Player3D);
                break;
            case "2":
                //360全景180全景播放器
                PlayerMain.SetPlayerType(PlayerType.Player3603D);
                break;
            case "3":
                //360播放器
                PlayerMain.SetPlayerType(PlayerType.Player360);
                break;
            case "4"://2D
                PlayerMain.SetPlayerType(PlayerType.Player3D);
                break;

            //播放本地视频
            case "5":
                PlayerMain.SetPlayerType(PlayerType.Player3603D);
                break;
        }
        // Runs after the switch for every code, so the scene is created once the player type is
        // set, even when no case matched.
        SceneManager.instance.CreatScene(SceneManager.SceneTypePrefabs.player);

    }

    public void ChangeVideoFormat(PlayerConstants.ScreenType type)
    {
        // Packs the screen type into a Bundle and sends it through the MsgManager singleton under
        // MsgID.ChangeVideoFormat.
        Bundle bundle = new Bundle();
        bundle.SetValue<PlayerConstants.ScreenType>("ScreenType", type);
        SingleTon<MsgManager>.Instance.SendMsg(MsgID.ChangeVideoFormat, bundle);
    }
}
