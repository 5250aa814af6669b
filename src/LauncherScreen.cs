/*
 * Slides the launcher in along its local z axis and, while it is shown, listens for the back input
 * to offer an exit.
 */
using UnityEngine;
using DG.Tweening;

public class LauncherScreen : MonoBehaviour
{
	private Vector3 targetPos;
	/// <summary>
	/// Lets OnEnable skip the first activation, which runs before Start has recorded targetPos.
	/// </summary>
	private bool first = true;
	private bool sceneback = true;

	// Use this for initialization
	private void Start ()
	{
        ShowEvent ();
		
		SceneManager.ShowEvent += ShowEvent;
		SceneManager.HideEvent += HideEvent;

		targetPos = transform.localPosition;
		// Starts 1200 units out along z and eases back to the recorded position over one second.
		transform.localPosition = new Vector3 (targetPos.x, targetPos.y, 1200f);
		transform.DOLocalMoveZ (targetPos.z, 1f).SetEase (Ease.InCubic);

		first = false;
	}
	
	private void OnEnable ()
	{
		if (!first) {
            transform.localPosition = new Vector3(targetPos.x, targetPos.y, 1200f);
			transform.DOLocalMoveZ (targetPos.z, 1f).SetEase (Ease.InCubic);
		}
	}
	
	public void OnBack ()
	{
        if (VelbebexData.HMD == HMD.Velbebex_G2)
        {
			SingleTon<WingToastManager>.Instance.Show("Launcher_Exit_message", new Vector3(1f, 0, 0), 1f, delegate {
				sceneM();
			}, true);
        }
	}

	private void sceneM()
	{
		// sceneback makes the unsubscribe run once, whether it is reached from the toast callback
		// or from OnDestroy.
		if (sceneback) {
			HideEvent ();
			SceneManager.ShowEvent -= ShowEvent;
			SceneManager.HideEvent -= HideEvent;
			sceneback = false;
		}
	}
	
	public void ShowEvent ()
	{
		InputManager.instance.Release ();
		InputManager.OnBack += OnBack;
	}

	public void HideEvent ()
	{
		InputManager.OnBack -= OnBack;
	}
	
	private void OnDestroy ()
	{
		sceneM ();
	}
	
}
