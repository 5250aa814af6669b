// The prefab of the search screen, as SceneManager instantiates it.
using UnityEngine;

public static partial class Scenes
{
    static void BuildSearch(GameObject go)
    {
    }
}
