/*
 * Each time it is enabled, keeps the first child whose name contains "Sprite" and destroys every
 * later match; OnDisable resets the flag for the next enable.
 */
using UnityEngine;

public class BorederEffect : MonoBehaviour {
    private bool isfirst = true;
    void OnEnable()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).gameObject.name.Contains("Sprite"))
            {
                if (isfirst)
                {
                    isfirst = false;
                }
                else
                {
                    DestroyImmediate(transform.GetChild(i).gameObject);
                    // Step back because DestroyImmediate removes the child at once, so the next
                    // child shifts into index i.
                    i--;
                }
            }
        }

    }

    void OnDisable()
    {
        isfirst = true;
    }

    void Start()
    {
    }
    void Destroy()
    {
    }
}
