/*
 * Marks the player as 360 and adds the media-info and system-info components on awake.
 */
using UnityEngine;
/// <summary>
/// 播放器控制，统一管理
/// </summary>
public class Player360VideoPlayer : PlayerVideoPlayer
{

    void Awake()
    {
        Is360Player = true;
		gameObject.AddComponent<PlayerMediaInfo>();
        gameObject.AddComponent<PlayerSystemInfoDisplay>();
    }
}
