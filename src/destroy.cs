/*
 * When something tagged hit enters the trigger, plays the crash sound and starts crashing. Each
 * frame then lowers EngineForce on the ss-tagged helicopter model by one until it reaches zero. It
 * clamps EngineForce there and shows Gameover five seconds later.
 */
using UnityEngine;

public class destroy : MonoBehaviour
{

	public Transform Heli;
	bool crashing;
	public AudioSource aud;
	public GameObject Gameover;

	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{

		if (crashing == true) {

			// The drop is one unit per frame, not per second, so the crash lasts longer at lower
			// frame rates.
			GameObject.FindGameObjectWithTag ("ss").GetComponent<BelvaLia.PhysicsModel.HelicopterPhysicsModel> ().EngineForce = GameObject.FindGameObjectWithTag ("ss").GetComponent<BelvaLia.PhysicsModel.HelicopterPhysicsModel> ().EngineForce - 1;
			if (GameObject.FindGameObjectWithTag ("ss").GetComponent<BelvaLia.PhysicsModel.HelicopterPhysicsModel> ().EngineForce <= 0f) {

				GameObject.FindGameObjectWithTag ("ss").GetComponent<BelvaLia.PhysicsModel.HelicopterPhysicsModel> ().EngineForce = 0;
				crashing = false;
				Invoke ("gameover", 5f);

			}

		}
	
	}

	void Awake()
	{

	}

	void OnTriggerEnter (Collider other)
	{

		if (other.gameObject.tag == "hit") {

			crashing = true;
			aud.Play ();

		}

	}

	void gameover()
	{

		Gameover.SetActive (true);

	}


}
