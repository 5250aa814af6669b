using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A grid filled by its adapter: one cell per item, made from cellPrefab under this object and
/// laid out by a UIGrid on it when there is one.
/// </summary>
public class CustomGrid : MonoBehaviour
{
	public GameObject cellPrefab;
	private BaseAdapter mBaseAdpter;
	private List<GameObject> cells = new List<GameObject>();

	/// <summary>
	/// Setting the adapter fills the grid from it at once.
	/// </summary>
	public BaseAdapter MBaseAdpter
	{
		get { return mBaseAdpter; }
		set
		{
			mBaseAdpter = value;
			NotifyDataSetChange();
		}
	}

	/// <summary>
	/// The cell showing item index, or null past the cells made.
	/// </summary>
	public GameObject GetItem(int index)
	{
		if (index < 0 || index >= cells.Count)
		{
			return null;
		}
		return cells[index];
	}

	/// <summary>
	/// Refills every cell from the adapter, making cells as the data grows and hiding those past
	/// its end.
	/// </summary>
	public void NotifyDataSetChange()
	{
		int size = mBaseAdpter == null ? 0 : mBaseAdpter.Size();
		for (int i = 0; i < size; i++)
		{
			if (i == cells.Count)
			{
				cells.Add(NGUITools.AddChild(gameObject, cellPrefab));
			}
			cells[i].SetActive(true);
			mBaseAdpter.getView(i, cells[i]);
		}
		for (int i = size; i < cells.Count; i++)
		{
			cells[i].SetActive(false);
		}
		UIGrid layout = GetComponent<UIGrid>();
		if (layout != null)
		{
			layout.Reposition();
		}
	}
}
