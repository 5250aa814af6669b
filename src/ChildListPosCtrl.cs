/*
 * Stores the slot, left, center or right, that its list holds; BaseRootListManager reads it and
 * rewrites it on every turn.
 */
using UnityEngine;

public class ChildListPosCtrl : MonoBehaviour {
	private Constant.ListPosOrder listPosOrder;

	public Constant.ListPosOrder ListPosOrder {
		get {
			return listPosOrder;
		}
		set {
			listPosOrder = value;
		}
	}
	
	void Start () {
	
	}
	
	void Update () {
	
	}
}
