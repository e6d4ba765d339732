/*
 * Launches a missile in two phases driven by coroutines. For 0.02 seconds it flies at upspeed
 * along the fixed startRot angle; then it steers toward target at speed. This lasts until
 * DestroyTime passes or it hits a rocket, a zombie horde or the ground. Either end resets the
 * rotation and deactivates the object, and MissilePrewarm restarts the sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MecSuitMissile : MonoBehaviour
{
    Vector2 tempTarget = new Vector2();
    public GameObject target;
    public float speed = 5f;
    public float upspeed = 1f;
    public float rotatingSpeed = 200f;
    public float startRot = 60f;
    public float minY, maxY;
    public float DestroyTime = 3f;
    bool startFirst;
    bool startSecond;

    private Rigidbody2D rb;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        MissilePrewarm();
    }
    public void MissilePrewarm()
    {
        startSecond = false;
        startFirst = false;
        StartCoroutine(StartLaunch());
    }

    void FixedUpdate()
    {
        // Without a target the homing phase sets nothing, so the body keeps its last velocity.
        if (target != null && startSecond)
        {
            Vector2 direction = (Vector2)transform.position - (Vector2)target.transform.position;
            direction.Normalize();
            // The sign of the cross product picks full rotatingSpeed one way or the other, with no
            // proportional easing. Example: direction (1,0) and right (0,1) give z = 1*1 - 0*0 =
            // 1, so angular velocity becomes +rotatingSpeed.
            float rotateAmount = Vector3.Cross(direction, transform.right).z;

            if (rotateAmount > 0)
            {
                rb.angularVelocity = rotatingSpeed;
            }
            else if (rotateAmount < 0)
            {
                rb.angularVelocity = -rotatingSpeed;
            }
            else
            {
                rb.angularVelocity = 0;
            }

            rb.velocity = (Vector2)transform.right * speed;
        }
        else if (startFirst)
        {
            transform.eulerAngles = new Vector3(transform.rotation.x, transform.rotation.y, startRot);
            rb.velocity = (Vector2)transform.right * upspeed;
        }
    }

    IEnumerator StartLaunch()
    {
        startFirst = true;
        yield return new WaitForSeconds(0.02f);
        // The lifetime timer starts only when homing begins, so the missile lives about
        // DestroyTime plus 0.02 seconds.
        StartCoroutine(DelayDestroy());
        startFirst = false;
        startSecond = true;
    }
    IEnumerator DelayDestroy()
    {
        yield return new WaitForSeconds(DestroyTime);
        gameObject.transform.eulerAngles = Vector3.zero;
        startSecond = false;
        gameObject.SetActive(false);
    }
    Vector2 GetRandomOffsetVector2(Vector2 input)
    {
        float x = 1f;
        float y = 2f;
        float posX = Mathf.Abs(x);
        float posY = Mathf.Abs(y);
        Vector2 output = new Vector2(input.x + UnityEngine.Random.Range(-posX, posX), input.y + UnityEngine.Random.Range(-posY, posY));
        return output;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "ZombieHorde" || other.tag == "Rocket" || other.tag == "Ground")
        {
            if (other.tag == "Rocket")
            {
                other.GetComponent<Rocket>().DestroyRocket();
            }else if (other.tag == "ZombieHorde")
            {
                LevelGameManager.instance.DestroyZombies(other.gameObject);
            }
            gameObject.transform.eulerAngles = Vector3.zero;
            startSecond = false;
            // Deactivating the object also stops its coroutines, so the pending DelayDestroy never
            // runs after a hit.
            gameObject.SetActive(false);
        }
    }
}
