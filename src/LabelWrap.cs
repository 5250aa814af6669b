using UnityEngine;

/// <summary>
/// Truncates a label to its height once, on the first frame where its text is non-empty, ending it
/// with "...".
/// </summary>
public class LabelWrap : MonoBehaviour
{
    private UILabel uiLabel;
    private bool isfirst = true;
    void Start()
    {
        uiLabel = gameObject.GetComponent<UILabel>();
       
    }

    void Update()
    {
        if (isfirst && uiLabel.text != string.Empty)
        {
            string test = uiLabel.text;
            string r = string.Empty;
            // The result is inverted as the code uses it: a false return means the text did not
            // fit, so the last character of the fitted text is swapped for "...". For example,
            // "abcdef" fitting as "abcd" becomes "abc...".
            bool exceed = uiLabel.Wrap(test, out r, uiLabel.height);
            if (!exceed)
            {
                r = r.Substring(0, r.Length - 1);
                r += "...";
            }

            uiLabel.text = r;
            // Runs only once, so text set later is never truncated.
            isfirst = false;
        }


    }

    /// <summary>
    /// Cuts the label's text to fit at once, for a cell whose text was just set.
    /// </summary>
    public void RestrictTextContent()
    {
        gameObject.GetComponent<UILabel>().LabelWarp();
    }
}
