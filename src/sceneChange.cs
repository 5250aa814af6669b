/*
 * Swaps this renderer's main and emission textures to one of four assigned textures chosen by
 * enum, with a fade out and back in, and clears both on destroy.
 */
using UnityEngine;
using DG.Tweening;

public class sceneChange : MonoBehaviour {

	public Texture HomeTexture2D, VIdeo3DTexture2D1, VIdeo3DTexture2D2, VIdeo3DTexture2D3;

	private Renderer renderer;
	private Material mat;

	public enum SceneTexture{
		home,
		player3D1,
		player3D2,
		player3D3
	}

	void Start () {
		renderer = GetComponent<Renderer>();
		mat = renderer.material;
	}

	private void OnCompleteCallBack(){
		mat.DOFade(1, 0.5f);
	}

	/// <summary>
	/// Initialises the renderer itself in case it is called before Start. The texture changes at
	/// once, then the material fades to 0 over 0.5 s, and the completion callback fades it back to
	/// 1.
	/// </summary>
	private void setSceneTexture(Texture Texture){
		if (renderer == null) {
			renderer = GetComponent<Renderer>();
			mat = renderer.material;
		}
		renderer.material.mainTexture = Texture;
		renderer.material.SetTexture("_EmissionMap", Texture);
		mat.DOFade(0, 0.5f).OnComplete(OnCompleteCallBack);
	}

	public void SetSceneTexture(SceneTexture _texture) {
		switch (_texture) {
		case SceneTexture.home:
			setSceneTexture (HomeTexture2D);
			break;
		case SceneTexture.player3D1:
			setSceneTexture (VIdeo3DTexture2D1);
			break;
		case SceneTexture.player3D2:
			setSceneTexture (VIdeo3DTexture2D2);
			break;
		case SceneTexture.player3D3:
			setSceneTexture (VIdeo3DTexture2D3);
			break;
		}
	}

	void OnDestroy () {
		renderer.material.mainTexture = null;
		renderer.material.SetTexture("_EmissionMap", null);
	}
}
