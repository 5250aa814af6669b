// The prefab of the detail page, as SceneManager instantiates it.
using UnityEngine;

public static partial class Scenes
{
    static void BuildDetail(GameObject go)
    {
    }
}
