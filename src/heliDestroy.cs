/*
 * When the Player-tagged collider enters the trigger, sets the ss-tagged helicopter's EngineForce
 * to zero and disables FollowTargetCamera. It also shows pp, stops the audio, and shows GameOver
 * one second later.
 */
using UnityEngine;

public class heliDestroy : MonoBehaviour
{

	public GameObject heli;

	public GameObject cam;
	public GameObject pp;

	public AudioSource aud;
	public GameObject GameOver;
	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}

	void OnTriggerEnter(Collider other)
	{

		if (other.gameObject.tag == "Player") {

			GameObject.FindGameObjectWithTag ("ss").GetComponent<BelvaLia.PhysicsModel.HelicopterPhysicsModel> ().EngineForce = 0;
			cam.gameObject.GetComponent<FollowTargetCamera> ().enabled = false;
			pp.SetActive (true);
			aud.Stop ();
			Invoke ("gameover", 1f);

		}

	}

	void gameover()
	{

		GameOver.SetActive (true);
	}


}
