using UnityEngine;

public class TrailRenderLayer : MonoBehaviour
{
    public TrailRenderer trail;

    void Awake()
    {
        // Overwrites any trail assigned in the Inspector with the one on this object.
        trail = this.transform.gameObject.GetComponent<TrailRenderer>();
    }
    // Start is called before the first frame update
    void Start()
    {
        trail.sortingLayerName = "Grass";
        // Order 11 draws the trail above lower orders on the Grass layer.
        trail.sortingOrder = 11;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
