/*
 * BScreen subclass with only empty Start and Update. Its Start is run in place of BScreen's, so
 * Init isn't called from there.
 */
using UnityEngine;

public class LocalRefresh_Screen : BScreen
{

    void Start()
    {

    }
    void Update()
    {

    }

}
