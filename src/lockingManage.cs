/*
 * Shows and hides the view-lock panel with 0.3 s scale and alpha tweens. It records the panel as
 * UIManager's current panel and swaps which of the show and hide buttons is enabled.
 */
using UnityEngine;
using DG.Tweening;

public class lockingManage : MonoBehaviour
{

    public static lockingManage Instance;
    public Transform exitTran;
    public Transform showTran;
    public Button_Lock _Button_Lock;
    private Button_Hide hideBtn;
    private Button_Show showBtn;    
    private void Awake()
    {
        // Static handle that other classes such as lark2event call; the last instance to wake
        // replaces it.
        Instance = this;
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
        // Starts collapsed and transparent, so the panel stays invisible until Show.
        transform.localScale = new Vector3(0f, 0f, 0f);
		GetComponent<UIWidget>().alpha = 0;
        showBtn = showTran.GetComponent<Button_Show>();
        hideBtn = exitTran.GetComponent<Button_Hide>();
    }
    public void Show()
    {
        transform.DOScale(Vector3.one, 0.3f);
        UIManager.Instance.panelType = UIManager.PanelType.Lock;
        DG.Tweening.DOTween.To(()=>GetComponent<UIWidget>().alpha ,x=>transform.GetComponent<UIWidget>().alpha =x , 1, 0.3f);
        hideBtn.Enabled(true);
        showBtn.Enabled(false);
    }
    public void Hide()
    {
        UIManager.Instance.panelType = UIManager.PanelType.None;
        transform.DOScale(Vector3.zero, 0.3f);
        DG.Tweening.DOTween.To(()=>GetComponent<UIWidget>().alpha ,x=>transform.GetComponent<UIWidget>().alpha =x , 0, 0.3f);
        hideBtn.Enabled(false);
        showBtn.Enabled(true);
        // Hiding the panel also unlocks the view through the lock button.
        _Button_Lock.viewunlock();
    }

    public void setView()
    {
        if (UIManager.Instance.panelType == UIManager.PanelType.Lock)
        {
            UIManager.Instance.HidePanel(UIManager.Instance.panelType);
        }
    }
    /// <summary>
    /// Closes the panel only if it is the current one, but resets the view through the lock button
    /// every time.
    /// </summary>
    public void ReSetView()
    {
        if (UIManager.Instance.panelType == UIManager.PanelType.Lock)
        {
            UIManager.Instance.HidePanel(UIManager.Instance.panelType);
        }
        _Button_Lock.resetView();

    }
}
