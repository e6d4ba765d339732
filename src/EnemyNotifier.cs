/*
 * Watches for rockets and zombie hordes entering its trigger. When the player is not in the mec
 * suit, it disarms itself for one second, so further arrivals within that second are ignored.
 * Awake sets up the singleton instance and caches the player reference.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyNotifier : MonoBehaviour
{
    public static EnemyNotifier instance;
    private GameObject player;
    private bool triggerOnce;

    void Awake()
    {
        if (instance == null)
            instance = this;

        player = GameObject.FindGameObjectWithTag("Player");
        triggerOnce = true;
    }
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
        if (other.gameObject.tag == "Rocket" || other.gameObject.tag == "ZombieHorde") {

            if (triggerOnce)
            {
                // Re-finds the player if the reference cached in Awake is missing.
                if (player == null)
                {
                    player = GameObject.FindGameObjectWithTag("Player");
                }
                if(player.GetComponent<MecSuitScript>().IsMecSuit == false)
                    StartCoroutine(TriggerOnce());
            }

        }
    }

    IEnumerator TriggerOnce()
    {
        triggerOnce = false;
        yield return new WaitForSeconds(1f);
        triggerOnce = true;
    }
}
