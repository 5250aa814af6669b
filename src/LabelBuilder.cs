/*
 * Renders a label into a texture. The three Text fields are filled in, the camera draws them into
 * the render texture, and the pixels are copied into a new mip-mapped ARGB32 texture, which can
 * also be written out as a PNG.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class LabelBuilder : MonoBehaviour
{

    public Camera camera;
    public Text titleText;
    public Text ratingText;
    public Text durationText;

    public RenderTexture renderTexture;

    public Texture2D CreateTexture(string title, string rating, string duration, string savetoPNGPath = "")
    {
        renderTexture.DiscardContents();
        titleText.text = title;
        ratingText.text = rating;
        durationText.text = duration;
        camera.Render();
        // ReadPixels copies from whichever render texture is active, so it must be set before the
        // copy and cleared afterwards.
        RenderTexture.active = renderTexture;
        Texture2D result = new Texture2D(renderTexture.width, renderTexture.height, TextureFormat.ARGB32, true);
        result.ReadPixels(new Rect(Vector2.zero, new Vector2(renderTexture.width, renderTexture.height)), 0, 0);
        result.Apply();
        RenderTexture.active = null;
        // The path is appended to Application.dataPath with no separator, so it should begin with
        // a slash; the default empty string skips writing.
        if (savetoPNGPath != string.Empty)
        {
            byte[] bytes = result.EncodeToPNG();
            System.IO.File.WriteAllBytes(Application.dataPath + savetoPNGPath, bytes);
        }
        return result;
    }
}
