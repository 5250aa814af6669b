/*
 * Shows and hides one dimming background behind the keyboard, held in a static instance. Show
 * parents it under the DralaVikEyeManager found in the scene, reusing an object from instanceList
 * or loading "Prefab/KeyBoardBlackBg" from Resources. Close deactivates it and returns it to that
 * pool, so repeated open and close cycles reuse one object.
 */
using UnityEngine;
using System.Collections.Generic;

public class KeyBoardBlackBg : MonoBehaviour {

    private static Transform rootTran;
    private static KeyBoardBlackBg instance;
    private static List<KeyBoardBlackBg> instanceList = new List<KeyBoardBlackBg>();

    public static void Show()
    {

        if (rootTran == null)
        {
            rootTran = FindObjectOfType<DralaVikEyeManager>().transform;
        }

        // Calling Show while a background is already shown does nothing, so backgrounds never
        // stack.
        if (instance == null)
        {
            if (instanceList.Count > 0)
            {
                instance = instanceList[0];
                instanceList.RemoveAt(0);
            }
            else
            {
                GameObject prefab = Resources.Load("Prefab/KeyBoardBlackBg") as GameObject;
                GameObject go = (GameObject)GameObject.Instantiate(prefab);
                go.transform.parent = rootTran;
                go.gameObject.SetActive(false);
              
                instance = go.GetComponent<KeyBoardBlackBg>();

                instance.gameObject.transform.localScale = Vector3.one;
                // Unit scale and local z of 4 under the root are set whatever the prefab's own
                // transform.
                instance.gameObject.transform.localPosition = new Vector3(0, 0, 4f);

            }
            // Alpha is reset to 1 on every show, including for reused objects.
            instance.GetComponent<UIPanel>().alpha = 1;
            instance.gameObject.SetActive(true);
            if (instance == null)
            {
                Debug.LogError("KeyBoardBlackBg is null");
            }
        }
    }

    public static void Close()
    {
        if (instance != null)
        {
            instance.gameObject.SetActive(false);
            instanceList.Add(instance);
            instance = null;
        }

    }
}
