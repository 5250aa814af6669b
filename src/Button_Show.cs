/*
 * Hover button that calls UIManager's Button_ShowOnclick on every hover change, entering or
 * leaving; clicks do nothing.
 */
using UnityEngine;

public class Button_Show : PUI_ButtonBase {
    protected override void Start()
    {   
    }
    
    protected override void OnClickCallBack(GameObject go)
    {
    }
	
    protected override  void OnHoverCallBack(GameObject go, bool isHover)
    {
		UIManager.Instance.Button_ShowOnclick();
    }
    
    public void Enabled(bool able)
    {
        collider.enabled = able;
    }
}
