/*
 * Static helpers that cast a ray from a camera through a screen point and return the nearest
 * object whose collider it hits. The methods that return lists give back new empty lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class Pickup : MonoBehaviour
{
		public static GameObject PickupObject (Camera camera, Vector3 screenPosition)
		{
				GameObject gameObject = null;
				Ray ray = camera.ScreenPointToRay (screenPosition);
				RaycastHit hit;
				
				if (Physics.Raycast (ray, out hit)) {
						
						GameObject hitObjet = hit.collider.gameObject;
								
						gameObject = hitObjet;
				}		
				
		return gameObject;
		}
		
		
		public static List<GameObject> PickupObjects ()
		{
				List<GameObject> gameObject = new List<GameObject > ();
		return gameObject;
		} 
		
		
		public static GameObject PickupObjectWithTag (Camera camera, Vector3 screenPosition, string tagName)
		{
				GameObject gameObject = null;
				GameObject go = PickupObject (camera, screenPosition);
				// The tag is checked after the raycast, so a nearer collider with another tag
				// hides a tagged object behind it.
				if (go != null && go.tag == tagName) {
						gameObject = go;
				} 
				return gameObject;
		}
		
		public static List<GameObject> PickupObjectsWithTag (string tagName)
		{
				List<GameObject> gameObject = new List<GameObject > ();
				return gameObject;
		} 
}
