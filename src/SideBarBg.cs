using UnityEngine;

/// <summary>
/// 边栏边框
/// </summary>
public class SideBarBg : MonoBehaviour
{
    /// <summary>
    /// Must be assigned in the inspector; a null reference throws on the first hover.
    /// </summary>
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

    /// <summary>
    /// Only keeps the poster's sideBarBgHover flag in step so the tile stays open while the cursor
    /// is on the bar background.
    /// </summary>
    private void onHover(GameObject obj, bool isHover)
    {
        if (isHover)
        {
            mPosterControl.sideBarBgHover = true;
        }
        else
        {
            mPosterControl.sideBarBgHover = false;
        }
    }

    private void onClick(GameObject obj)
    {
        
    }
}
