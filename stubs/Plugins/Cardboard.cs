// Stand-in for the Google Cardboard SDK's rig: `Cardboard.SDK` (the rig in the scene, made when there is
// none) whose Recenter turns its head back to the front, and `CardboardHead`, the head with its tracking
// flags. Not the SDK's code.
using UnityEngine;

public class Cardboard : MonoBehaviour
{
    static Cardboard sdk;

    public static Cardboard SDK
    {
        get
        {
            if (sdk == null) sdk = FindObjectOfType<Cardboard>();
            if (sdk == null) sdk = new GameObject("Cardboard").AddComponent<Cardboard>();
            return sdk;
        }
    }

    public void Recenter()
    {
        foreach (CardboardHead head in FindObjectsOfType<CardboardHead>())
            head.transform.localRotation = Quaternion.identity;
    }
}

public class CardboardHead : MonoBehaviour
{
    public bool trackPosition = true;
    public bool trackRotation = true;
}
