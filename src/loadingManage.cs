/*
 * Shows the given text in the loading label, replacing its current text.
 */
using UnityEngine;

public class loadingManage : MonoBehaviour {

    public UILabel loading_Label;
    public GameObject back;

    public void SetContent(string _content)
    {
        loading_Label.text = _content;
    }
}
