// Stand-in for the Easy Font Text Mesh plug-in's text component: it holds its text and top colour. Not the
// plug-in's code.
using UnityEngine;

public class EasyFontTextMesh : MonoBehaviour
{
    public string Text = "";
    public Color FontColorTop = Color.white;
}
