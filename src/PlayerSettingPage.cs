/*
 * Scene picker for the 3D player, offering a Normal, Cinema or Beach backdrop. Hovering a button
 * previews that scene, ending the hover restores the previous choice, and a click saves the choice
 * to device settings. Init reads the saved scene, colours the buttons and wires the click and
 * hover handlers. SelectScence destroys the scene object that was not chosen and asks PlayerMain
 * to load the chosen one; for Normal it uses a plain skybox with a black camera background
 * instead. Cinema and Beach hovers also turn the controller's light on if it was off, and turn it
 * off again when the hover ends.
 */
using System;
using UnityEngine;

public class PlayerSettingPage : MonoBehaviour
{
    public static PlayerSettingPage instance = null;
    void Start()
    {
        Init();
    }

    [SerializeField]
    private GameObject mbtnNormal;

    [SerializeField]
    private GameObject mbtnmMovie;

    [SerializeField]
    private GameObject mbtnShatan;

    [SerializeField]
    private GameObject mbtnClose;

    /// <summary>
    /// Scene currently shown; it starts as Cinema and Init replaces it with the saved value.
    /// </summary>
    private MoreManage.SceneType curscence = MoreManage.SceneType.Cinema;

    [SerializeField]
    private GameObject mbgboxclider;

    [SerializeField]
    private Material SkyBoxMaterialNormal;

    public Controller3D _controller3D;
    public UISprite normal;
    public UISprite movie;
    public UISprite shatan;
    /// <summary>
    /// Static, so the loaded scene objects outlive this panel; SelectScence reads them to skip
    /// reloading a scene and to destroy the one not chosen.
    /// </summary>
    public static GameObject SceneBeach { get; set; }
    public static GameObject SceneCinima { get; set; }

    /// <summary>
    /// Scene to return to when a hover ends. A click also stores its scene here, so leaving the
    /// button after a click keeps the clicked scene.
    /// </summary>
    MoreManage.SceneType lastscence = MoreManage.SceneType.Cinema;
    /// <summary>
    /// True only while a hover on this panel has turned the light on, so ending the hover turns off
    /// only a light this panel turned on.
    /// </summary>
    bool _islight;
    public void Init()
    {
        // Reads the saved scene name and writes Cinema as the default when none is stored. A value
        // matching no scene name leaves curscence as Cinema.
        string value = SharedPreference.ReadValueandStoreNowValue("3DPlayerScene", MoreManage.SceneType.Cinema.ToString());
        if (value.Equals(MoreManage.SceneType.Normal.ToString()))
        {
            curscence = MoreManage.SceneType.Normal;
        }
        else if (value.Equals(MoreManage.SceneType.Cinema.ToString()))
        {
            curscence = MoreManage.SceneType.Cinema;
        }
        else if (value.Equals(MoreManage.SceneType.Beach.ToString()))
        {
            curscence = MoreManage.SceneType.Beach;
        }


        UpdateBtnSprite();

        UIEventListener.Get(mbtnNormal).onClick = OnClickNormal;
        UIEventListener.Get(mbtnmMovie).onClick = OnClickMovie;
        UIEventListener.Get(mbtnShatan).onClick = OnClickShatan;

        UIEventListener.Get(mbtnNormal).onHover = OnClickNormalOnHover;
        UIEventListener.Get(mbtnmMovie).onHover = OnClickMovieOnHover;
        UIEventListener.Get(mbtnShatan).onHover = OnClickShatanOnHover;

        UIEventListener.Get(mbtnClose).onClick = OnClickClose;

        // Hovering the background collider shows the crosshair again; ending that hover does
        // nothing.
        UIEventListener.Get(mbgboxclider).onHover = (GameObject go, bool ispress) =>
        {
            if (ispress)
            {
                VelbebexInput.SetCrosshairActive(true);
            }
        };
    }


    private void SelectScence(MoreManage.SceneType type)
    {

        curscence = type;
        switch (curscence)
        {
            case MoreManage.SceneType.Normal:
                // Normal keeps neither scene object; both are destroyed at once and nulled, so
                // later checks see them as gone.
                if (SceneBeach != null)
                {
                    GameObject.DestroyImmediate(SceneBeach);
                    SceneBeach = null;
                }
                if (SceneCinima != null)
                {
                    GameObject.DestroyImmediate(SceneCinima);
                    SceneCinima = null;
                }
                RenderSettings.skybox = SkyBoxMaterialNormal;
                Camera.main.backgroundColor = Color.black;
                break;
            case MoreManage.SceneType.Cinema:
                if (SceneBeach != null)
                {
                    GameObject.DestroyImmediate(SceneBeach);
                    SceneBeach = null;
                }
                // The cinema is already present, so this returns before UpdateBtnSprite and the
                // highlight is not refreshed on this path.
                if (SceneCinima != null)
                {
                    return;
                }
                PlayerMain.instance.LoadScence(ScenceType.Cinimal);
                break;
            case MoreManage.SceneType.Beach:
                if (SceneCinima != null)
                {
                    GameObject.DestroyImmediate(SceneCinima);
                    SceneCinima = null;
                }
                if (SceneBeach != null)
                {
                    return;
                }
                PlayerMain.instance.LoadScence(ScenceType.Beach);
                break;
            default:
                break;
        }
        UpdateBtnSprite();
    }

    private void UpdateBtnSprite()
    {
        Color color = new Color(0f, 194f, 203f);
        // If any button sprite is unassigned, no highlighting is done.
        if (normal == null || movie == null || shatan == null)
        {
            return;
        }
        // Highlights the current scene's button and resets the other two to white.
        switch (curscence)
        {
            case MoreManage.SceneType.Normal:
                normal.color = color;
                movie.color = Color.white;
                shatan.color = Color.white;
                break;
            case MoreManage.SceneType.Cinema:
                normal.color = Color.white;
                movie.color = color;
                shatan.color = Color.white;
                break;
            case MoreManage.SceneType.Beach:
                normal.color = Color.white;
                movie.color = Color.white;
                shatan.color = color;
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// A click applies the scene, makes it the hover-return target and saves it so that Init
    /// restores it next time.
    /// </summary>
    public void OnClickNormal(GameObject go)
    {
        SelectScence(MoreManage.SceneType.Normal);
        lastscence = MoreManage.SceneType.Normal;
        SharedPreference.StoreValueToSharedPreference("3DPlayerScene", MoreManage.SceneType.Normal.ToString());
    }
    /// <summary>
    /// Starting a hover remembers the current scene and previews Normal; ending it reselects the
    /// remembered scene.
    /// </summary>
    private void OnClickNormalOnHover(GameObject go, bool ispress)
    {
        if (ispress)
        {
            lastscence = curscence;
            SelectScence(MoreManage.SceneType.Normal);
        }
        else
        {
            SelectScence(lastscence);
        }
    }

    public void OnClickMovie(GameObject go)
    {
        SelectScence(MoreManage.SceneType.Cinema);
        lastscence = MoreManage.SceneType.Cinema;
        SharedPreference.StoreValueToSharedPreference("3DPlayerScene", MoreManage.SceneType.Cinema.ToString());
    }
    private void OnClickMovieOnHover(GameObject go, bool ispress)
    {
        if (ispress)
        {
            lastscence = curscence;
            SelectScence(MoreManage.SceneType.Cinema);
            // The light is forced on for the preview only if it was off; _islight records this so
            // the exit branch undoes just that change.
            if (!_controller3D._SwitchLigth)
            {
                _controller3D.SwitchLigth(true);
                _islight = true;
            }
        }
        else
        {
            // The light is switched off before the previous scene is reselected.
            if (_islight)
            {
                _islight = false;
                _controller3D.SwitchLigth(false);
            }
            SelectScence(lastscence);
        }
    }

    public void OnClickShatan(GameObject go)
    {
        SelectScence(MoreManage.SceneType.Beach);
        lastscence = MoreManage.SceneType.Beach;
        SharedPreference.StoreValueToSharedPreference("3DPlayerScene", MoreManage.SceneType.Beach.ToString());
    }
    private void OnClickShatanOnHover(GameObject go, bool ispress)
    {
        if (ispress)
        {
            lastscence = curscence;
            SelectScence(MoreManage.SceneType.Beach);
            // Same light handling as the Cinema hover.
            if (!_controller3D._SwitchLigth)
            {
                _controller3D.SwitchLigth(true);
                _islight = true;
            }
        }
        else
        {
            if (_islight)
            {
                _islight = false;
                _controller3D.SwitchLigth(false);
            }
            SelectScence(lastscence);
        }
    }


    /// <summary>
    /// Closes the panel by destroying its object at once; the scene currently shown stays as it is.
    /// </summary>
    private void OnClickClose(GameObject go)
    {
        GameObject.DestroyImmediate(this.gameObject);
    }
}
