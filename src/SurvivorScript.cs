/*
 * While isMoving, the survivor eases toward the player once the player is no more than 4 units to
 * its left. In a cutscene it moves along x at SurvivorSpeed. Touching the player stops it and
 * deactivates it.
 */
using UnityEngine;

public class SurvivorScript : MonoBehaviour {

	private GameObject player;
    public bool isMoving;
    public bool isCutscene;
    public float SurvivorSpeed;
    public float Smoothdown = 0.7f;
    private int frms;

    public Vector3 survivorVelocity = Vector3.zero;

    // Use this for initialization
    void Start () {



	}
	
	// Update is called once per frame
	void Update () {
        
        if(isMoving)
        {
            MoveTowardsPlayer();
        }

        if(isCutscene)
        {
            Vector3 pos = transform.position;
            pos.x += SurvivorSpeed * Time.deltaTime;
            transform.position = pos;
        }
        
	}

    public void StartMove()
    {
        isMoving = true;
    }

    public void MoveTowardsPlayer()
    {
		// The player is looked up on first use and cached afterwards.
		if (!player)
		{
			player = GameObject.FindGameObjectWithTag("Player");
		}
        if(player.transform.position.x >= transform.position.x - 4f)
        {
            // With the default Smoothdown of 0.7, the smoothing time is 0.14 seconds.
            transform.position = Vector3.SmoothDamp(transform.position, player.transform.position, ref survivorVelocity, Smoothdown/5);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag.Equals("Player"))
        {
            isMoving = false;
            gameObject.SetActive(false);
        }
    }
}
