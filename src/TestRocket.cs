/*
 * Slides this object along the x axis at rocketSpeed units per second, scaled by frame time.
 */
using UnityEngine;

public class TestRocket : MonoBehaviour
{
    public float rocketSpeed;
    
    void Start()
    {
        
    }

 
    void Update()
    {
        Vector3 movePos = gameObject.transform.position;
        movePos.x = movePos.x + (rocketSpeed * Time.deltaTime);
        gameObject.transform.position = movePos;
    }
}
