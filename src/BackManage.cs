using UnityEngine;

/// <summary>
/// The back action of the NewController player: it leaves the player the way Onclick_3D's back
/// does.
/// </summary>
public class BackManage : SingleTon<BackManage>
{
    public void player_back()
    {
        VideoPlayerBase player = Object.FindObjectOfType<VideoPlayerBase>();
        if (player != null)
        {
            player.release();
        }
        Resources.UnloadUnusedAssets();
        SceneManager.instance.BackToLast(SceneManager.SceneTypePrefabs.player);
        VelbebexInput.SetCrosshairActive(true);
    }
}
