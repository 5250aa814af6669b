/*
 * Casts a ray along this object's forward axis every physics step. It keeps
 * UICamera.lark2OnColling true while the ray hits something and clears it 0.1 s after the ray
 * stops hitting. It also sizes the dot for the current scene.
 */
using System.Collections;
using Pvr_UnitySDKAPI;
using UnityEngine;

public class hummingBirdDotRay : MonoBehaviour
{
	protected float distance = 0.5f;
	public GameObject dot;
	public GameObject point;
	private bool closeflag = true;

	public void ResetDot()
	{
		dot.GetComponent<SpriteRenderer>().enabled = true;
		point.SetActive(false);

	}
	void FixedUpdate()
	{
		Ray ray = new Ray(transform.position, transform.forward);

		RaycastHit hit;
		if (Physics.Raycast(ray, out hit))
		{
			Debug.DrawLine(ray.origin, hit.point);
			UICamera.lark2OnColling = true;
			closeflag = true;
			if (hit.collider.gameObject!= null)
			{
				if (SceneManager.instance.IsCameraOpen)
				{
					// While the camera is open the dot scale is left unchanged.
					return;
				}
				float distance = Vector3.Distance(hit.point,Camera.main.transform.position);
				if (SceneManager._sceneType == SceneManager.SceneTypePrefabs.player)
				{
					dot.transform.localScale = new Vector3(33.5f,33.5f,33.5f);
				}
				if (SceneManager._sceneType == SceneManager.SceneTypePrefabs.movie || SceneManager._sceneType == SceneManager.SceneTypePrefabs.detail)
				{
					dot.transform.localScale = new Vector3(30, 30, 70);
				}

			}



		}
		else
		{
			// closeflag allows one delayed clear per run of misses; a hit inside the 0.1 s is
			// still cleared, then set again on the next hit.
			if (closeflag)
			{
				closeflag = false;
				StartCoroutine(closeLark2OnColling(0.1f));
			}
		}
	}

	private IEnumerator closeLark2OnColling(float delay)
	{
		yield return new WaitForSeconds(delay);
		UICamera.lark2OnColling = false;
	}
}
