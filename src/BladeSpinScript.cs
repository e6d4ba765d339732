using UnityEngine;

public class BladeSpinScript : MonoBehaviour
{
    public float speed = 1f;

    Vector3 v3To = new Vector3(0, 0, 720);
    public Vector3 v3Current = new Vector3(0, 0, 0);
    Vector3 angleRot = new Vector3(0, 0, 1);

    // Start is called before the first frame update

    private void Start()
    {
        // Applies the inspector-set starting rotation once; v3To, angleRot and speed are not read
        // here.
        transform.eulerAngles = v3Current;
    }


    private void FixedUpdate()
    {
    }

   
}
