/*
 * Shows a live back-camera feed on a preview object chosen by platform, then undoes its changes
 * when hidden. Awake creates the preview, OnEnable enlarges the player object and flips its cinema
 * child, ShowCamera picks a camera and starts it, and HideCamera stops it, restores the player and
 * destroys this object. HideCamera restores the player and cinema objects that OnEnable found, so
 * ShowCamera must come before HideCamera.
 */
using System;
using UnityEngine;

public class CameraManager : MonoBehaviour
{
	private string cameraName = string.Empty;

	/// <summary>
	/// Renderer of the instantiated preview prefab; InitCamera puts the camera texture on its
	/// material.
	/// </summary>
	private Renderer cameraPrview;

	public GameObject GoAndroid;

	public GameObject GoIOS;

	private WebCamTexture cameraTexture;

	private bool isPlay;

	private GameObject player;

	private GameObject cinema;

	public GameObject toast;

	/// <summary>
	/// Any platform other than Android gets the GoIOS prefab, including the editor.
	/// </summary>
	private void Awake()
	{
		Transform transform;
		if (Application.platform == RuntimePlatform.Android)
		{
			transform = UnityEngine.Object.Instantiate<GameObject>(this.GoAndroid).transform;
			transform.SetParent(base.transform);
		}
		else
		{
			transform = UnityEngine.Object.Instantiate<GameObject>(this.GoIOS).transform;
			transform.SetParent(base.transform);
		}
		this.cameraPrview = transform.GetComponent<Renderer>();
	}

	private void OnEnable()
	{
		this.player = GameObject.Find("player(Clone)");
		if (this.player != null)
		{
			this.player.transform.localScale = new Vector3(2f, 2f, 2f);
			this.cinema = this.player.transform.Find("Scene_Cinimal").gameObject;
			if (this.cinema != null)
			{
				// Negates the cinema child's local y; HideCamera negates it again, so one show and
				// one hide restore it, e.g. 1.5 → -1.5 → 1.5.
				this.cinema.transform.localPosition = new Vector3(this.cinema.transform.localPosition.x, -this.cinema.transform.localPosition.y, this.cinema.transform.localPosition.z);
			}
		}
	}

	private void InitCamera()
	{
		try
		{
			for (int i = 0; i < WebCamTexture.devices.Length; i++)
			{
				VelbebexDebug.Log("has camera  " + i);
				// Every back-facing device overwrites the texture, so the last one in the list
				// wins; with none, cameraTexture keeps its earlier value and ShowCamera stops if
				// that is null.
				if (!WebCamTexture.devices[i].isFrontFacing)
				{
					this.cameraTexture = new WebCamTexture(WebCamTexture.devices[i].name, 640, 480);
				}
			}
			this.cameraPrview.material.mainTexture = this.cameraTexture;
			VelbebexDebug.Log("webCameraTexture.Play ()");
		}
		catch (UnityException ex)
		{
			VelbebexDebug.LogError("Exception calling method " + base.name + ": " + ex);
		}
	}

	public void ShowCamera()
	{
		this.InitCamera();
		if (this.cameraTexture == null)
		{
			VelbebexDebug.LogError("the web camera texture is null!");
			return;
		}
		try
		{
			GameObject gameObject = GameObject.Find("UI Root");
			if (gameObject != null && SceneManager._sceneType != SceneManager.SceneTypePrefabs.player)
			{
				gameObject.transform.localPosition = new Vector3(0f, 0f, 500f);
			}
			this.cameraPrview.gameObject.SetActive(true);
			this.cameraTexture.Play();
			this.toast.SetActive(true);
			// Invoked by name, so renaming HidenToast stops the toast from hiding after 3 seconds.
			base.Invoke("HidenToast", 3f);
		}
		catch (UnityException ex)
		{
			VelbebexDebug.LogError("Exception calling method " + base.name + ": " + ex);
		}
	}

	private void HidenToast()
	{
		this.toast.SetActive(false);
	}

	public void HideCamera()
	{
		if (this.cameraTexture == null)
		{
			VelbebexDebug.LogError("the web camera texture is null!");
			return;
		}
		try
		{
			GameObject gameObject = GameObject.Find("UI Root");
			if (gameObject != null && SceneManager._sceneType != SceneManager.SceneTypePrefabs.player)
			{
				// Puts UI Root back at z 3.5 after ShowCamera pushed it to 500.
				gameObject.transform.localPosition = new Vector3(0f, 0f, 3.5f);
			}
			this.cameraTexture.Stop();
		}
		catch (UnityException ex)
		{
			VelbebexDebug.LogError("Exception calling method " + base.name + ": " + ex);
		}
		if (this.player != null)
		{
			this.player.transform.localScale = Vector3.one;
			if (this.cinema != null)
			{
				this.cinema.transform.localPosition = new Vector3(this.cinema.transform.localPosition.x, -this.cinema.transform.localPosition.y, this.cinema.transform.localPosition.z);
			}
		}
		// Destroying this object makes the manager single-use; a new one has to be created to show
		// the camera again.
		UnityEngine.Object.Destroy(base.gameObject);
	}

	private void cameraBackClick(GameObject go)
	{
		SceneManager.instance.CameraBack();
	}
}
