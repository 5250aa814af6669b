/*
 * Shared defaults for the image disk cache: its directory and entry limit.
 */
using UnityEngine;

public class ImageConstant : MonoBehaviour {

    public static string CACHE_FILE_PATH = Application.persistentDataPath + "/ImageCache/";
    public static int CACHE_FILE_MAX_SIZE = 500;
}
