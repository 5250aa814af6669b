/*
 * Shows three item labels in a scroll view grid, and each tab click handler overwrites them with a
 * fixed set of three texts. Awake finds the labels by their full hierarchy path, so the handlers
 * depend on Awake having run.
 */
using UnityEngine;
using DG.Tweening;

public class Game : MonoBehaviour
{
    public UILabel[] hingeJoints;

    private GameObject scrollView;
    private UIGrid grid;
    private UILabel game0, game1, game2, gameLink0, gameLink1, gameLink2;
    private GameObject obj;
    
    private long versionUpdateTaskId = -1;

    public void Awake()
    {
        print("GameView  Awake ");

        // GameObject.Find returns null when no object sits at this exact path, and the
        // GetComponent call then throws, so renaming or moving any object in the path breaks
        // Awake.
        game0 = GameObject.Find("UI Root/Panel/Scroll View/Grid1/Item0/Game").GetComponent<UILabel>();
        game1 = GameObject.Find("UI Root/Panel/Scroll View/Grid1/Item1/Game").GetComponent<UILabel>();
        game2 = GameObject.Find("UI Root/Panel/Scroll View/Grid1/Item2/Game").GetComponent<UILabel>();
    }

    // Use this for initialization
    void Start()
    {
        print("GameView  Start ");
    }

    public void onLastPlayClick()
    {
        print("onLastPlayClick  is clicked !!!!");

        // Every handler writes all three labels, so the last clicked tab alone decides what the
        // grid shows.
        game0.text = "LastGame 0";
        game1.text = "LastGame 1";
        game2.text = "LastGame 2";
    }

    public void onLRecommendClick()
    {
        print("onLRecommendClick  is clicked !!!!");

        game0.text = "Recommend 0";
        game1.text = "Recommend 1";
        game2.text = "Recommend 2";
    }


    public void onNewClick()
    {
        print("onNewClick is clicked !!!!");
        game0.text = "New 0";
        game1.text = "New 1";
        game2.text = "New 2";
    }

    public void onMyGameClick()
    {
        print("onMyGameClick  is clicked !!!!");

        game0.text = "MyGame 0";
        game1.text = "MyGame 1";
        game2.text = "MyGame 2";
    }

    public void onCategaryClick()
    {
        print("onCategaryClick is clicked !!!!");
        game0.text = "RGB 0";
        game1.text = "RGB 1";
        game2.text = "RGB 2";
    }

    public void onInstall()
    {
        string path = "http://dldir1.qq.com/diditaxi/apk/didi_psngr.apk";
        string name = "DIDI";
        int appType = 3;
    }
}
