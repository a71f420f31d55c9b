/*
 * Offers a button while the player stands inside this trigger. Pressing it hides the last point
 * and the trigger object, shows the destination, plays the cutscene, and holds the helicopter's
 * rigidbody kinematic for fifteen seconds.
 */
using UnityEngine;

namespace CinemaDirector
{
public class pick : MonoBehaviour {

	public GameObject survivours;
	private bool  doNow= false;
	public GameObject lastpoint;
	public GameObject Ontriiger;
	public GameObject DestPoint;
	public GameObject butn;


    public Cutscene cutscene;


    public GameObject heli;



    // Use this for initialization
    void Start () {
		

	}
	
	// Update is called once per frame
	void Update () {
	
		// The button is re-shown every frame while doNow holds, so it stays up until the player
		// exits or presses it.
		if(doNow)
		{
			
			butn.SetActive (true);
		}
	}
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player") 
		{
			doNow = true;
		}
	}
	void OnTriggerExit (Collider other)
	{
		if (other.gameObject.tag == "Player") 
		{
			butn.SetActive (false);
			doNow = false;
		}
	}

	public void catchbutn()
	{

		lastpoint.SetActive (false);
		Ontriiger.SetActive (false);
		DestPoint.SetActive (true);
		butn.SetActive (false);
		// Clearing doNow keeps Update from showing the button again while the player is still
		// inside.
		doNow = false;
		cutscene.Play ();
       heli.GetComponent<Rigidbody>().isKinematic = true;

        // tt turns physics back on; until then the kinematic rigidbody ignores forces and gravity.
        Invoke("tt", 15);
	}

	public void putdownButn()
	{
		butn.SetActive (false);
		lastpoint.SetActive (false);
	}

    void tt()
    {
        heli.GetComponent<Rigidbody>().isKinematic = false;
    }

}
}
