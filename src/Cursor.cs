/*
 * Draws the same cursor texture at the centres of the left and right halves of the screen, and
 * sends Escape to the Android side as a back action.
 */
using UnityEngine;

public class Cursor : MonoBehaviour
{
	public Texture  cursor; //鼠标
	public int cursor_width; //鼠标宽度
	public int cursor_height; //鼠标高度	
	private Rect leftPosition;
	private Rect rightposition;

	/// <summary>
	/// Start overwrites the inspector width and height with 20. On a 1920x1080 screen the left
	/// rectangle starts at (470, 530) and the right one at (1430, 530).
	/// </summary>
	void Start ()
	{
		cursor_width = 20;
		cursor_height = 20;
		float left_width = Screen.width / 4f;
		float height = Screen.height / 2f;
		
		float right_width = Screen.width / 4f * 3f;
		
		
		leftPosition = new Rect(left_width - cursor_width / 2, height - cursor_height / 2, cursor_width, cursor_width);

		rightposition = new Rect(right_width - cursor_width / 2, height - cursor_height / 2, cursor_width, cursor_width);
		
	}

	void Update()
	{
		//back key

		if (Input.GetKeyDown (KeyCode.Escape)) {
			PicoUnityActivity.CallObjectMethod ("backToLastAction");
		}
	
	}
	
	void OnGUI ()
	{
		GUI.DrawTexture (leftPosition, cursor);
		GUI.DrawTexture (rightposition, cursor);

	}

}
