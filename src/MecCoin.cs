/*
 * Drifts a coin along x at coinSpeed per second and deactivates it when the player collects it,
 * reporting its CoinId to the countdown timer.
 */
using UnityEngine;

public class MecCoin : MonoBehaviour
{
    public float coinSpeed;
    public int CoinId;
    bool firstPass;
    // Start is called before the first frame update
    void Start()
    {
        firstPass = false;
    }
    
    void FixedUpdate()
    {
        Vector3 cointrans = transform.position;
        cointrans.x += coinSpeed * Time.deltaTime;
        transform.position = cointrans;
    }
    void OnTriggerEnter2D(Collider2D target)
    {
        if (target.gameObject.tag.Equals("Player"))
        {
            MecCountDownTimer.instance.GotMecCoin(CoinId);
            DestroyCoin();
        }
        else
        {
            if (target.gameObject.tag.Equals("Destroyer"))
            {
                // The first Destroyer contact only marks the coin; the second deactivates it.
                // firstPass is reset only in Start, which runs once per object.
                if (firstPass)
                {
                    DestroyCoin();
                }
                else
                {
                    firstPass = true;
                }
            }
        }
    }
    public void DestroyCoin() {
        gameObject.SetActive(false);
    }
}
