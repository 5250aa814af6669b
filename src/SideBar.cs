/*
 * Wraps transform access for the side bar: setters and getters for world and local position, plus
 * setters for local scale and local rotation. Show and Hide switch the active state of the four
 * children SideBarBg, BtnFirst, BtnSecond and BtnThird together.
 */
using UnityEngine;

/// <summary>
/// 右侧边栏
/// </summary>
public class SideBar : MonoBehaviour
{
    private GameObject curGameObject;

    //初始化
    void Start () 
    {
        curGameObject = gameObject;

        if (curGameObject == null)
        {
            Debug.LogError("side bar is null");
        }
    }
	
	void Update () 
    {
	
	}

    public void SetPosition(Vector3 newPos)
    {
        transform.position = newPos;
    }

    public Vector3 GetPosition()
    {
        return transform.position;
    }

    public void SetLocalPosition(Vector3 newPos)
    {
        transform.localPosition = newPos;
    }

    public Vector3 GetLocalPosition()
    {
        return transform.localPosition;
    }

    public void SetScale(Vector3 scale)
    {
        transform.localScale = scale;
    }

    /// <summary>
    /// Rotation is applied in local space, unlike SetPosition, which works in world space.
    /// </summary>
    public void SetRotation(Quaternion rotation)
    {
        transform.localRotation = rotation;
    }

    public void Show()
    {
        // Each child is looked up by name on every call. If a child is missing, FindChild returns
        // null and the .gameObject access throws before any child is activated.
        GameObject _tmpSideBarBgBtn = transform.FindChild("SideBarBg").gameObject;
        GameObject _tmpLeftBg1Btn = transform.FindChild("BtnFirst").gameObject;
        GameObject _tmpLeftBg2Btn = transform.FindChild("BtnSecond").gameObject;
        GameObject _tmpLeftBg3Btn = transform.FindChild("BtnThird").gameObject;

        _tmpSideBarBgBtn.SetActive(true);
        _tmpLeftBg1Btn.SetActive(true);
        _tmpLeftBg2Btn.SetActive(true);
        _tmpLeftBg3Btn.SetActive(true);
    }

    public void Hide()
    {
        GameObject _tmpSideBarBgBtn = transform.FindChild("SideBarBg").gameObject;
        GameObject _tmpLeftBg1Btn = transform.FindChild("BtnFirst").gameObject;
        GameObject _tmpLeftBg2Btn = transform.FindChild("BtnSecond").gameObject;
        GameObject _tmpLeftBg3Btn = transform.FindChild("BtnThird").gameObject;


        _tmpSideBarBgBtn.SetActive(false);
        _tmpLeftBg1Btn.SetActive(false);
        _tmpLeftBg2Btn.SetActive(false);
        _tmpLeftBg3Btn.SetActive(false);
    }

}
