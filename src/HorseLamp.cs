/*
 * Shows a video title in a child label named "movieName". setVideoName stores the name and raises
 * a flag. On the next Update the text is set directly if it fits; otherwise the label is widened
 * until the text wraps, and a TweenPosition that scrolls it left is started.
 */
using UnityEngine;

public class HorseLamp : MonoBehaviour
{
    public static HorseLamp instance;
    private UILabel VideoNameLabel1;
    public GameObject VideoNameLabel2;
    private bool isfirst = false;
    public string _name;


    void Awake() { instance = this; }

    // Use this for initialization
    void Start()
    {
        // Replaces any Inspector value with the "movieName" child, which must carry a UILabel and
        // a TweenPosition.
        VideoNameLabel2 = transform.FindChild("movieName").gameObject;
        VideoNameLabel1 = VideoNameLabel2.GetComponent<UILabel>();
    }
	
	// Update is called once per frame
	void Update () 
    {
        if (isfirst && _name!=string.Empty)
        {
            string value = _name;
            string div = string.Empty;
            bool isTrue = VideoNameLabel1.Wrap(value, out div, VideoNameLabel1.height);
            if (isTrue)
            {
                VideoNameLabel1.text = value;
            }
            else
            {
                // Widens in steps of 10 until Wrap reports that the text fits at the current
                // height.
                while (!VideoNameLabel1.Wrap(value, out div, VideoNameLabel1.height))
                {
                    VideoNameLabel1.width = VideoNameLabel1.width + 10;
                }
                VideoNameLabel1.text = div;
                VideoNameLabel1.gameObject.GetComponent<TweenPosition>().enabled = true;
                // Scrolls to x = -width. With NGUI's integer width, the duration below is
                // width/150 truncated, so a width of 620 gives 4.
                VideoNameLabel1.gameObject.GetComponent<TweenPosition>().to = new Vector3(-VideoNameLabel1.width, 31.05f, 0f);

                //等时间滚动
                VideoNameLabel1.gameObject.GetComponent<TweenPosition>().duration = VideoNameLabel1.width / 150;
            }
            // Clearing the flag makes this layout run once per setVideoName call.
            isfirst = false;
        }
	}

    public void setVideoName(string name)
    {
        _name = name;
        if (SingletonForInstance<MovieData>.Instance.PlayModel.Provider == MovieProvider.PVR_PROVIDER_LOCAL)//本地视频
        {
            // For a local file whose name has no dot, the extension is taken from the last
            // dot-separated part of Playurl. For example, name "clip" with Playurl
            // "/sdcard/clip.mp4" becomes "clip.mp4". A Playurl without a dot leaves the name as it
            // is.
            int i = name.IndexOf('.');
            if (i == -1)
            {
                string[] fileName = SingletonForInstance<MovieData>.Instance.PlayModel.Playurl.Split('.');
                if (fileName.Length > 1)
                {
                    _name = name + "." + fileName[fileName.Length - 1];
                }
            }
        }
        UnityEngine.Debug.Log("setVideoNamesetVideoName" + name);
        isfirst = true;
    }
}
