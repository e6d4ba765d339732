/*
 * The token drifts along x each physics step. Touching the player awards a spin coin and
 * deactivates it; the first Destroyer contact is ignored and the second deactivates it.
 */
using UnityEngine;

public class SpinToken : MonoBehaviour {

    public float spinSpeed;
    private bool firstPass;

        // Use this for initialization
        void Start () {
		firstPass = false;
	}
	
	void FixedUpdate () {
        Vector3 pos = transform.position;
        pos.x += spinSpeed * Time.deltaTime;
        transform.position = pos;
    }

	private void OnTriggerEnter2D(Collider2D target)
	{
		if(target.gameObject.tag.Equals("Player"))
		{
			GamePlayController.instance.GetSpinCoin();
            DestroyCoin();
		}
        else if (target.gameObject.tag.Equals("Destroyer"))
        {
            Debug.Log("Spin Destroyer Hit");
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

    /// <summary>
    /// Deactivating rather than destroying keeps the object for reuse.
    /// </summary>
    public void DestroyCoin()
    {
        gameObject.SetActive(false);
    }
}
