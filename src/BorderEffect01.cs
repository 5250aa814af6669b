/*
 * Clones its own GameObject under the same parent at local position zero, or destroys itself;
 * Generate relies on the parent cached in Start.
 */
using DG.Tweening;
using UnityEngine;


public class BorderEffect01 : MonoBehaviour {
    private GameObject parent;
	// Use this for initialization
	void Start () {
        parent = transform.parent.gameObject;
	}
	
	
    private void Generate()
    {
        GameObject obj = NGUITools.AddChild(parent, this.gameObject);
        obj.transform.localPosition = Vector3.zero;
    }

    private void DestroySelf()
    {
        Destroy(this.gameObject);
    }
}
