/*
 * Plain settable data for one icon load request and its target GameObject.
 */
using UnityEngine;

public class AsyncLoadObj
{
	public bool IsLocal { get; set; }
	public int Index { get; set; }
	public int CountPerPage { get; set; }
	public string Url { get; set; }
	public GameObject TargetObj { get; set; }
}
