/*
 * On start, launches the object's Rigidbody2D up and right at a random 1 to 3 on each axis, with a
 * clockwise spin from negative torque.
 */
using UnityEngine;

public class BirdBones : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        float dirX = Random.Range(1f, 3f);
        float dirY = Random.Range(1f, 3f);
        gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(dirX, dirY);
        gameObject.GetComponent<Rigidbody2D>().AddTorque(-200);
        gameObject.transform.position = gameObject.transform.position;
    }
}
