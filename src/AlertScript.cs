using UnityEngine;

/// <summary>
/// Holds no state or behaviour; it can be placed on an object as a marker.
/// </summary>
public class AlertScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
