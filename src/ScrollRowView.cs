/*
 * A scroll row that replays an entrance animation on its items. It activates and resets every
 * item, then calls each item's ScaleMoveAnimat through a coroutine, with each one 0.1 seconds
 * after the previous.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class ScrollRowView : BaseScrollRow {

    /// <summary>
    /// Chooses the item class for the casts: 0 PosterItem, 1 DownloadPoster, 2 SearchPosterItem.
    /// Any other value only activates the items.
    /// </summary>
    [SerializeField]private int type;

	public override void UpdateData (int index)
	{
		base.UpdateData (index);
	}

	public virtual void ItemMoveAnimat()
	{
        for (int i = 0; i < mScrollItems.Length; i++)
        {
            mScrollItems[i].gameObject.SetActive(true);
            if (type == 0)
            {
                (mScrollItems[i] as PosterItem).ResetInitial();
            }
            else if (type == 1)
            {
                (mScrollItems[i] as DownloadPoster).ResetInitial();
            }
            else if (type == 2)
            {
                (mScrollItems[i] as SearchPosterItem).ResetInitial();
            }
        }


        // Unity cannot start a coroutine on an inactive GameObject, so none start while the row is
        // inactive, and the items stay in their reset state.
        for (int i = 0; i < mScrollItems.Length; i++)
        {    
            if (this.gameObject.activeSelf)
            {
                StartCoroutine(PlayTween(i));
            }
        }
    }

    private IEnumerator PlayTween(int i)
    {
        // Delay grows with the index; for example, item 3 starts after 0.3 s.
        yield return new WaitForSeconds(0.1f * i);
        if (type == 0)
        {
            (mScrollItems[i] as PosterItem).ScaleMoveAnimat();
        }
        else if (type == 1)
        {
            (mScrollItems[i] as DownloadPoster).ScaleMoveAnimat();
        }
        else if (type == 2)
        {
            (mScrollItems[i] as SearchPosterItem).ScaleMoveAnimat();
        }
    }
}
