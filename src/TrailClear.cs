/*
 * Wipes the trail's points, then either hides the trail or shows it again starting empty.
 */
using UnityEngine;

public class TrailClear : MonoBehaviour
{
    public TrailRenderer _tr;

    public void ClearTrail()
    {
        _tr.Clear();
        _tr.enabled = false;
    }


    public void NewTrail()
    {
        _tr.Clear();
        _tr.enabled = true;
    }
}
