using UnityEngine;

public class OnLineRefresh_Screen : BScreen
{

    void Start()
    {

    }
    void Update()
    {

    }

}
