/*
 * Moves a horde object along x every frame at hordeSpeed. It plays a burp and spawns short-lived
 * bird bones on its first contact with a Player- or Survivor-tagged object. Other code calls the
 * cage methods. Enabling the cage drops the horde to its minimum speed, shows the cage with its
 * Animator off and asks the cage's rescue script to rebuild it. Disabling only hides the cage.
 */
using UnityEngine;

public class ZombieHorde : MonoBehaviour
{
    public Rigidbody2D zombieHordeBody;

    public float minHordeSpeed;
    public float maxHordeSpeed;
    public GameObject birdBones;
    public GameObject bonesSpwanpoint;
    public GameObject playerSurvivorCage;
    public GameObject cageItself;
    public bool isCutscene;
    public bool isBonesSpawned;
    private bool ischeck;
    

    public float hordeSpeed;

    void Awake()
    {
        isBonesSpawned = false;

        // In a cutscene the random speed, cage hiding and sounds are skipped, so hordeSpeed keeps
        // its serialized value.
        if (isCutscene == false)
        {
            // The float overload includes both ends, so min 2 and max 4 gives any speed from 2 to
            // 4.
            hordeSpeed = UnityEngine.Random.Range(minHordeSpeed,maxHordeSpeed);

            playerSurvivorCage.SetActive(false);

            
            GameAudioManager.instance.PlaySound("ZombieHorde");
            GameAudioManager.instance.PlaySound("EarthRumble");
        }
    }

    void Update()
    {
        Vector3 movePos = gameObject.transform.position;
        movePos.x = movePos.x + (hordeSpeed * Time.deltaTime);
        gameObject.transform.position = movePos;
    }

    private void OnCollisionEnter2D(Collision2D target)
    {
        // This flag limits the bones to one spawn per horde, and nothing resets it after Awake.
        if (isBonesSpawned == false)
        {
            if (target.gameObject.tag == "Player" || target.gameObject.tag == "Survivor")
            {
                GameAudioManager.instance.PlaySound("ZombieBurp");

                GameObject birdBonesObject = Instantiate(birdBones, bonesSpwanpoint.transform.position, Quaternion.identity);
                Destroy(birdBonesObject,4);
                isBonesSpawned = true;
            }
        }
        
    }

    public void EnablePlayerSurvivorCage()
    {
        hordeSpeed = minHordeSpeed;

        GameObject cageItselfObject = new GameObject();

        playerSurvivorCage.SetActive(true);

        playerSurvivorCage.GetComponent<Animator>().enabled = false;

        ischeck = true;

        cageItself.GetComponent<PlayerSurviorRescueScript>().RebuildCage();
    }

    void CheckCageActive()
    {
        if (playerSurvivorCage.activeSelf == false)
        {
            playerSurvivorCage.SetActive(true);

            ischeck = false;
        }
    }
    

    public void DisablePlayerSurvivorCage()
    {
        playerSurvivorCage.SetActive(false);
    }
}
