/*
 * Replaces the main texture on an object's material, and does nothing when the object has no
 * Renderer.
 */
using UnityEngine;

public class TextureHandle : MonoBehaviour
{
		public TextureHandle ()
		{
		}

		
		public void ChangeTexture (GameObject obj, Texture texture)
		{
				if (obj.GetComponent<Renderer>() != null) {
						obj.GetComponent<Renderer>().material.mainTexture=texture;
				}
		}

}
