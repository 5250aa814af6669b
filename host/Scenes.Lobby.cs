// The prefab of the lobby (MovieScreen), as SceneManager instantiates it.
using UnityEngine;

public static partial class Scenes
{
    static void BuildLobby(GameObject go)
    {
    }
}
