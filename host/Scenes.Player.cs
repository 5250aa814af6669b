// The prefab of the player (PlayerMain on Main), as SceneManager instantiates it.
using UnityEngine;

public static partial class Scenes
{
    static void BuildPlayer(GameObject go)
    {
    }
}
