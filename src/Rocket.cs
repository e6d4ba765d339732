/*
 * Each frame the rocket moves along x at rocketSpeed. While its warning object exists, the rocket
 * eases toward the player's height, and the warning sits at the right screen edge tracking the
 * rocket's height. As the rocket comes within 30, 20 and 10 units of the warning, the warning
 * blinks faster and the alarm pitch rises. Inside a random threshold chosen at Start, the warning
 * is destroyed, homing stops and the rocket sound starts. Touching the player triggers
 * DestroyRocket.
 */
using UnityEngine;

public class Rocket : MonoBehaviour {

	private void Start ()
	{
		// If nothing has the Player tag, _player stays null and Update skips the vertical homing.
		_player = GameObject.FindGameObjectWithTag("Player");

		RocketAlertSound = RocketAlert.GetComponent<AudioSource>();
		if (GameController.instance.playerDets.IsSoundOff)
		{
			RocketAlertSound.mute = true;
		}
		else
		{
			RocketAlertSound.Play();
		}
		// Only direct children are scanned; AlertBlink toggles the Alertback child in the last
		// stage.
		foreach (Transform item in RocketAlert.transform)
		{
			if(item.name.Equals("Alertback"))
			{
				alertBack = item.gameObject;
			}
		}
		if (GameController.instance.playerDets.IsSoundOff)
		{
			RocketSound.mute = true;
			RocketAlertSound.mute = true;
		}
		else
		{
			RocketSound.mute = false;
			RocketAlertSound.mute = false;
		}

        // With the default fields, a smart rocket gets a threshold of 0.8 to 1 and any other type
        // 1.8 to 2, so smart rockets keep tracking the player until closer.
        if(RocketType == 2)
        {
            rocketDistanceCheck = Random.Range(smartRocketDistance_2, smartRocketDistance);
        }
        else
        {
            rocketDistanceCheck = Random.Range(dumbRocketDistance_2, dumbRocketDistance);
        }
    }

	private void Update()
	{
		Vector3 pos = transform.position;
		pos.x += rocketSpeed * Time.deltaTime;
		transform.position = pos;

		if(RocketAlert != null)
		{
			// The branches are chained, so at most one stage starts per frame; each restarts
			// AlertBlink at a shorter interval (0.3, 0.2, 0.1 s).
			if (Vector3.Distance(transform.position, RocketAlert.transform.position) < 30 && !isAlertblink1)
			{
				isAlertblink1 = true;
				Soundplay();
				InvokeRepeating("AlertBlink", 0f, .3f);
			}
			else if(Vector3.Distance(transform.position, RocketAlert.transform.position)<20 && !isAlertblink2)
			{
				isAlertblink2 = true;
				Soundplay();
				CancelInvoke("AlertBlink");
				InvokeRepeating("AlertBlink", 0f, .2f);
			}
			else if (Vector3.Distance(transform.position, RocketAlert.transform.position) < 10 && !isAlertblink3)
			{
				isAlertblink3 = true;
				Soundplay();
				CancelInvoke("AlertBlink");
				InvokeRepeating("AlertBlink", 0f, .1f);
			}

			// After this Destroy, RocketAlert compares equal to null, so later frames only move
			// the rocket along x.
			if (Vector3.Distance(transform.position, RocketAlert.transform.position) < rocketDistanceCheck) 
			{
				RocketAlertSound.Stop();
				CancelInvoke("AlertBlink");
				Destroy(RocketAlert.gameObject);
				if (GameController.instance.playerDets.IsSoundOff)
				{
					RocketSound.mute = true;
				}
				else
				{
					RocketSound.Play();
				}
				
			}
			else
			{
				if (_player != null && _player.GetComponent<BirdScript>().isAlive)
				{
					float yposR = Mathf.Lerp(transform.position.y, _player.transform.position.y, v);

					Vector3 posR = new Vector3(transform.position.x, yposR, 0);

					transform.position = posR;

					// v grows by 0.5 per second and Lerp clamps it at 1: after one second each
					// frame closes half the vertical gap, and after two the rocket matches the
					// player's height.
					v = v + (.5f * Time.deltaTime);

				}
				

				// The world x of the screen's right edge, less 1, places the warning just inside
				// view.
				Vector3 screenpos = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0));

				float ypos = Mathf.Lerp(RocketAlert.transform.position.y, transform.position.y, t);
				Vector3 pos1 = new Vector3(screenpos.x - 1, ypos, 0);

				RocketAlert.transform.position = pos1;

				t = t + (.5f * Time.deltaTime);
			}

			
		}

	}

	private void OnCollisionEnter2D(Collision2D target)
	{
		if(target.gameObject.tag.Equals("Player"))
		{
			GameAudioManager.instance.PlaySound("RocketExplosion");
			DestroyRocket();
		}
	}

    public void DestroyRocket()
    {
		// The level manager's rocket flag is cleared before the explosion is spawned and removed
		// after one second.
		LevelGameManager.instance.isRocketSpawned = false;
		rocketExplosion = Instantiate(RocketExplosion, gameObject.transform.position, Quaternion.identity);
		Destroy(rocketExplosion, 1f);
		Destroy(gameObject);
	}

	private void Soundplay()
	{
		// The highest stage is tested first, giving pitch 1, 1.5, then 2.
		if(isAlertblink3)
		{
			RocketAlertSound.pitch = 2f;
			Debug.Log("Pitch3");
		}
		else if (isAlertblink2)
		{
			Debug.Log("Pitch2");
			RocketAlertSound.pitch = 1.5f;
		}
		else if(isAlertblink1)
		{
			Debug.Log("Pitch1");
			RocketAlertSound.pitch = 1f;
		}
	}

	private void AlertBlink()
	{
		// Each call flips the warning sprite's visibility.
		if(RocketAlert.GetComponent<SpriteRenderer>().enabled)
		{
			RocketAlert.GetComponent<SpriteRenderer>().enabled = false;
			if (isAlertblink3)
			{
				alertBack.SetActive(false);
			}
		}
        else
		{
			RocketAlert.GetComponent<SpriteRenderer>().enabled = true;
			if (isAlertblink3)
			{
				alertBack.SetActive(true);
			}
		}
	}

	public GameObject RocketExplosion;

	public float rocketSpeed;
	public float dumbRocketDistance = 2f;
	public float dumbRocketDistance_2 = 1.8f;
	public float smartRocketDistance = 1f;
	public float smartRocketDistance_2 = .8f;

	public GameObject RocketAlert;
	private AudioSource RocketAlertSound;

	public AudioSource RocketSound;

	private GameObject _player;

	private bool isAlertblink1;
	private bool isAlertblink2;
	private bool isAlertblink3;

	public int RocketType; // 1 for dumb rocket and 2 for smart rocket

	private float rocketDistanceCheck;

	private float t;
	private float v;

	private GameObject rocketExplosion;
	private GameObject alertBack;
}
