/*
 * BScreen subclass whose single-argument SetState only forwards to the empty base version.
 */
using UnityEngine;

public class History_Screen : BScreen {
    public override void SetState(VelbebexElementState newState)
    {
        base.SetState(newState);
    }
}
