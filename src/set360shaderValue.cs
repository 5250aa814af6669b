/*
 * Limits the material's _URangeBegin and _URangeEnd to the left half (0–0.5) or the right half
 * (0.5–1) of the U range.
 */
using UnityEngine;

public class set360shaderValue : MonoBehaviour {

    public void setLeftValue() {
        gameObject.GetComponent<Renderer>().material.SetFloat("_URangeBegin", 0f);
        gameObject.GetComponent<Renderer>().material.SetFloat("_URangeEnd", 0.5f);
    }

    public void setRightValue() {
        gameObject.GetComponent<Renderer>().material.SetFloat("_URangeBegin", 0.5f);
        gameObject.GetComponent<Renderer>().material.SetFloat("_URangeEnd", 1f);
    }
}
