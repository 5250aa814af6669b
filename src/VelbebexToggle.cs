/*
 * OnValueChange shows or hides the first child to match value, even in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class VelbebexToggle : MonoBehaviour
{
	public bool value;

	public void OnValueChange()
	{
		base.transform.GetChild(0).gameObject.SetActive(this.value);
	}
}
