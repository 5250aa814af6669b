/*
 * In the player scene, when the player type is not Player3D, setPosAndRo clears this object's
 * local rotation and then turns it to the head's yaw.
 */
using UnityEngine;

public class VolumeStatusChange : MonoBehaviour
{
    public GameObject shoujiAjust;
    public GameObject larkHeadSet;

    public void setPosAndRo()
    {
        //取消音量摆放位置
        if ((SceneManager._sceneType == SceneManager.SceneTypePrefabs.player && PlayerMain.playertype != PlayerType.Player3D)||(SceneManager._sceneType == SceneManager.SceneTypePrefabs.player && PlayerMain.playertype != PlayerType.Player3D))
        {

            transform.localRotation = new Quaternion(0f, 0f, 0f, 1f);

            // Only the head's y angle is used, so the object turns to face the same way
            // horizontally without pitch or roll.
            transform.Rotate(new Vector3(0f, SDKNative.instance.head.transform.localRotation.eulerAngles.y, 0f));
        }
    }
}
