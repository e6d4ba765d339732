using UnityEngine;

/// <summary>
/// Fallen survivors hide themselves once they touch ground, instead of being destroyed, so the
/// object stays available for reuse.
/// </summary>
public class DeadSurvivorScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag.Equals("Ground"))
        {
            
            gameObject.SetActive(false);

        }

    }
}
