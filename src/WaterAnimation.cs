/*
 * Cycles a renderer's main texture through three water textures every 0.3 seconds for as long as
 * the coroutine runs.
 */
using UnityEngine;
using System.Collections;

public class WaterAnimation : MonoBehaviour {
	public Texture water_a;
	public Texture water_b;
	public Texture water_c;
	long count=0;
	Material material;
	// Use this for initialization
	void OnEnable () {
		material = gameObject.GetComponent<Renderer> ().material;
		StartCoroutine (WaterAnim ());
	}
	
	void Start () {
		;
	}

	
	IEnumerator WaterAnim()
	{
		while(true)
		{


			yield return new WaitForSeconds(0.3f);
			// count starts at 0, so the first tick shows water_b, then water_c, then water_a.
			count = (count + 1) % 3;
			if (count == 0)
					material.mainTexture = water_a;
			else if (count == 1)
					material.mainTexture = water_b;
			else if (count == 2)
					material.mainTexture = water_c;
		}
	}
}
