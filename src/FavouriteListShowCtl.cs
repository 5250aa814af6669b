/*
 * Behaviour with empty hooks; SetVideoType accepts a type and does nothing.
 */
using UnityEngine;

public class FavouriteListShowCtl : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }

    public void SetVideoType(string type)
    {
    }
}
