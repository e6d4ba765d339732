/*
 * Once on start, gives three rigid bodies a random velocity and a random torque, sending the
 * pieces up and to the right at differing speeds.
 */
using UnityEngine;

public class MecSuitBlast : MonoBehaviour
{

    public float blastForce;
    public GameObject P1;
    public GameObject P2;
    public GameObject P3;
    public float minForce;
    public float maxForce;
    // Start is called before the first frame update
    void Start()
    {
        P1.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(2f, 5f), Random.Range(2f, 5f));
        // The negated torque spins P1 opposite to P2 and P3, with the same magnitude range of
        // minForce to maxForce.
        P1.GetComponent<Rigidbody2D>().AddTorque(-Random.Range(minForce, maxForce), ForceMode2D.Force);
        P2.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(1f, 3f), Random.Range(1f, 3f));
        P2.GetComponent<Rigidbody2D>().AddTorque(Random.Range(minForce, maxForce), ForceMode2D.Force);
        P3.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(1f, 3f), Random.Range(1f, 3f));
        P3.GetComponent<Rigidbody2D>().AddTorque(Random.Range(minForce, maxForce), ForceMode2D.Force);
    }
  
}
