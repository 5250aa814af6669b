/*
 * Details button on a poster's side bar. It mirrors its hover state into
 * PosterControl.sideBarBtn1Hover, and a click opens the details window for the poster's
 * VideoModel.
 */
using UnityEngine;

/// <summary>
/// 详情栏按钮
/// </summary>
public class SideBarBtn1 : MonoBehaviour
{
    public PosterControl mPosterControl;

	// Use this for initialization
	void Start ()
    {
        UIEventListener.Get(gameObject).onClick += onClick;
        UIEventListener.Get(gameObject).onHover += onHover;
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    private void onHover(GameObject obj, bool isHover)
    {
        if (isHover)
        {
            mPosterControl.sideBarBtn1Hover = true;
        }
        else
        {
            mPosterControl.sideBarBtn1Hover = false;
        }
    }

    private void onClick(GameObject obj)
    {
        Debug.Log("SideBarBtn1-->onClick: mid= " + mPosterControl.VideoModel.VideoModelID + " collect= " + mPosterControl.VideoModel.IsCollected);

        // The flag is cleared before the details window opens, so the poster's Update can revert
        // the tile once the other hover flags are also false.
        mPosterControl.sideBarBtn1Hover = false;
        //show detail window
        DetailsTool.Show(mPosterControl.VideoModel);
    }
}
