/*
 * Hooks click and hover on its own object. A click only logs a reload message, and hover does
 * nothing.
 */
using UnityEngine;

public class LoadingLabelButton : MonoBehaviour
{
    void Start()
    {
        UIEventListener.Get(gameObject).onClick = onClick;
        UIEventListener.Get(gameObject).onHover = onHover;
    }

    void Update()
    {
    }

    void onClick(GameObject obj)
    {
        Debug.Log("LoadingLabelButton-> reloading data");
    }

    void onHover(GameObject obj, bool isOver)
    {

    }
}
