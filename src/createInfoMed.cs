/*
 * upDateInfo writes six labels as a fixed caption, a full-width colon and a value; GO and str must
 * each hold six entries.
 */
using UnityEngine;
using Pvr_UnitySDKAPI;

public class createInfoMed : MonoBehaviour {
    public GameObject[] GO;
    public GameObject bg;
    private string[] strr = new string[6] { "Bit Rate", "Real Encoder", "Real Decoder", "Source Decoder", "Source Encoder", "Source Resolution" };
    public void upDateInfo(string[] str)
    {
        for(int i=0;i<6;i++)
        {
            GO[i].GetComponent<UILabel>().text = strr[i] + "："+str[i];
        }
    }
}
