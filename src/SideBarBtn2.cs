/*
 * Favorite toggle on the side bar. It mirrors its hover state into sideBarBtn2Hover, and a click
 * asks the owning PosterControl to add or delete the favorite depending on the model's
 * IsCollected. ShowIconState redraws the icon.
 */
using UnityEngine;

/// <summary>
/// 收藏按钮
/// </summary>
public class SideBarBtn2 : MonoBehaviour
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
            mPosterControl.sideBarBtn2Hover = true;
        }
        else
        {
            mPosterControl.sideBarBtn2Hover = false;
        }
    }

    private void onClick(GameObject obj)
    {
        // A network status of -1 ends the click with toast -102 before any request is made.
        if (ObjectInstanceUtil.GetNetStatus() == -1)
        {
            ToastManager.Instance.Show(-102);
            return;
        }

        // Only "0" adds the favorite; "1", null or any other value takes the delete path.
        if ("0".Equals(mPosterControl.VideoModel.IsCollected))
        {
            mPosterControl.AddFavoriteVideo();
        }
        else
        {
            mPosterControl.DelFavoriteVideo();
        }
    }

    void ShowFailedToast()
    {
        ToastManager.Instance.Show(-114);
    }

    public void ShowIconState(bool hasCollected)
    {
        // The sprite follows VideoModel.IsCollected, not the hasCollected argument. The collected
        // look also uses the pressed sprite for hover.
        if ("1".Equals(mPosterControl.VideoModel.IsCollected))
        {
            transform.GetComponent<UISprite>().spriteName = "button_posterschoose_collection_press";
            transform.GetComponent<UIButton>().normalSprite = "button_posterschoose_collection_press";
            transform.GetComponent<UIButton>().hoverSprite = "button_posterschoose_collection_press";
            
        }
        else
        {
            transform.GetComponent<UISprite>().spriteName = "button_posterschoose_collection";
            transform.GetComponent<UIButton>().normalSprite = "button_posterschoose_collection";
            transform.GetComponent<UIButton>().hoverSprite = "button_posterschoose_collection_schoose";
        }
    }
}
