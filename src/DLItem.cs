/*
 * Holds one item's download details on a scene object; status starts as NotDownload.
 */
using UnityEngine;
using System;

public class DLItem : MonoBehaviour {
	public String downloadUrl;
	public string mid;
	public string itemid;
	public string durantion;
	public string title;
	public DetailsTool.DownloadStatus status = DetailsTool.DownloadStatus.NotDownload;
}
