/*
 * Contract for reporting an item count and for filling or clearing the GameObject view at an
 * index.
 */
using UnityEngine;

public interface MBaseAdapter
{
	int Size ();
	void getView (int index,GameObject gObj);
	void ClearView (int index, GameObject gObj);
}
