/*
 * Two data holders for image loads. ImageLoaderModel has public fields set to empty strings and
 * false, so none of them start out null. ImageLoaderObj uses properties and an integer Index.
 */
using System;
public class ImageLoaderModel 
{
    public string style;
    public string url;
    public string mid;
    public string index;
    public bool isNet;

    public ImageLoaderModel()
    {
        style = string.Empty;
        url = string.Empty;
        mid = string.Empty;
        index = string.Empty;
        isNet = false;
    }
}
public class ImageLoaderObj
{
	public string Style { get; set; }
	public string Url { get; set; }
	public bool UrlIsNet { get; set; }

	public int Index { get ; set;}
}
