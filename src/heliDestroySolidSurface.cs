/*
 * When the Player collides while the helicopter's engine force is zero, this disables player
 * control and the follow camera, turns on four objects and stops the audio.
 */
using UnityEngine;
using BelvaLia.Controllers;
using BelvaLia.PhysicsModel;

public class heliDestroySolidSurface : MonoBehaviour {

	public GameObject heli;
	public GameObject cam;
	public GameObject pp;
	public GameObject pp2;
	public GameObject pp3;
	public GameObject pp4;

    public AudioSource aud;


    // Use this for initialization
    void Start () {



    }
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter (Collision other)
	{
        // The engine check runs before the tag check, so every collision looks up the object
        // tagged "ss".
        if (GameObject.FindGameObjectWithTag("ss").
            GetComponent<HelicopterPhysicsModel>().EngineForce == 0)
        {
            if (other.gameObject.tag == "Player")
            {
                // Disabling the components stops their updates but keeps them attached.
                heli.gameObject.GetComponent<HelicopterPlayerController>().enabled = false;
                cam.gameObject.GetComponent<FollowTargetCamera>().enabled = false;
                pp.SetActive(true);
                pp2.SetActive(true);
                pp3.SetActive(true);
                pp4.SetActive(true);
                aud.Stop();
            }
        }
    }
}
