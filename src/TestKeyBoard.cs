/*
 * Test component that checks for the W key each frame but takes no action.
 */
using UnityEngine;

public class TestKeyBoard : MonoBehaviour {


    void Start () 
    {


	}
	
	void Update () 
    {

        if(Input.GetKeyDown(KeyCode.W))
        {
        }

	}
}
