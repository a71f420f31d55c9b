using UnityEngine;

public class markerOn : MonoBehaviour {

	public GameObject lastpoint;
   

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// lastpoint is shown only while a Player-tagged collider is inside this trigger.
	/// </summary>
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player") 
		{
			lastpoint.SetActive (true);
			Debug.Log ("inside");
		}
	}

	void OnTriggerExit (Collider other)
	{
		if (other.gameObject.tag == "Player") 
		{
			lastpoint.SetActive (false);
			Debug.Log ("Outside");
		}
	}
}
