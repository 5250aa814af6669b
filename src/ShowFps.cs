/*
 * Counts frames and, once more than one second of real time has passed, writes the average rate
 * into a GUIText it creates on first use. For example, 90 frames over 1.5 seconds shows
 * "60.00FPS". realtimeSinceStartup keeps the measurement independent of Time.timeScale.
 */
using UnityEngine;

public class ShowFps : MonoBehaviour
{
		GUIText fpsText;
		float lastInterval ;
		int frames = 0;

		void Start ()
		{
				frames = 0;
				lastInterval = Time.realtimeSinceStartup;
		}
		
		void OnDisable ()
		{
				if (fpsText) {
						DestroyImmediate (fpsText.gameObject);
				}
		}
	
		void Update ()
		{
				++frames;
		
				float timeNow = Time.realtimeSinceStartup;
				if (timeNow > lastInterval + 1.0f) {
			
						if (!fpsText) {
								GameObject go = new GameObject ("FPS Display");
								go.AddComponent<GUIText> ();
								// HideAndDontSave keeps the display object out of the hierarchy
								// and out of saved scenes, so OnDisable destroys it explicitly.
								go.hideFlags = HideFlags.HideAndDontSave;
								go.transform.position = new Vector3 (0, 0, 0);
								fpsText = go.GetComponent<GUIText> ();
								
								fpsText.pixelOffset = new Vector2 (5, 55);
						}
						float fps = frames / (timeNow - lastInterval);
						string sFPS = fps.ToString ("f2") + "FPS";
						fpsText.text = sFPS;
						frames = 0;
						lastInterval = timeNow;
				}
		}
}
