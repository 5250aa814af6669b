/*
 * Ends the recenter screen in two cases: when the Bluetooth flag is found false, or after a HOME
 * long press or key 6 shrinks the circle for one second.
 */
using UnityEngine;
using DG.Tweening;
using Pvr_UnitySDKAPI;

public class lark2recent_circle : MonoBehaviour
{
    private bool istrue = true;
    public static bool isCirclePlaying = false;
    void Update()
    {
        if (Lark2Instruction.isBluetooth == false)
        {
            quitLark2Recent();
            // Setting the flag back to true makes this a single quit each time it is found false.
            Lark2Instruction.isBluetooth = true;
        }
        if (Pvr_UnitySDKAPI.Controller.UPvr_GetKeyLongPressed(Pvr_KeyCode.HOME) || Input.GetKeyDown(KeyCode.Alpha6))
        {   
            if (istrue)
            {
                if (SceneManager._sceneType != SceneManager.SceneTypePrefabs.lark2_guide)
                {
                    transform.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 1).OnComplete(quitLark2Recent);
                }
                else
                {
                    transform.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 1).OnComplete(intoLark2Instruction);
                }
                // istrue lets the long press start the shrink only once for this component.
                istrue = false;
            }
        }

    }
    void quitLark2Recent()
    {
        // Restores the scene type saved in _lark2sceneFirst before the prefab for it is created.
        SceneManager._sceneType = SceneManager._lark2sceneFirst;
        SDKNative.instance.lark2recent.SetActive(false);
        SDKNative.instance.setHamingBirdShow(true);
        SceneManager.instance.CreatScenePrefab();

    }
    void intoLark2Instruction()
    {
        Lark2Instruction.inputButton = 5;
    }
}
