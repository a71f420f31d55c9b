/*
 * Shows a button while the Player is in the trigger. Each press hides the last marker and sets
 * pick to 1 on the three pickup components. The first two presses (count 0 and 1) play cutscene. A
 * press at count 2 plays cutscene2 and freezes the helicopter until tt unfreezes it 10 s later.
 */
using UnityEngine;

namespace CinemaDirector
{
	public class putDown : MonoBehaviour
	{

		public pickup p1;
		public pickup p2;
		public pickup p3;
		public GameObject heli;
		public float count;
		public bool doNow;
		public GameObject butn;
		public Cutscene cutscene;
		public Cutscene cutscene2;
		public GameObject lastpoint;

		// Use this for initialization
		void Start()
		{
				count = 0;
		}
	
		// Update is called once per frame
		void Update()
		{

			if (doNow) {

				butn.SetActive (true);

			}
		
		}

		void OnTriggerEnter(Collider other)
		{

			if (other.gameObject.tag == "Player") {

				

				doNow = true; 

			}
		}

		void OnTriggerExit(Collider other)
		{

			if (other.gameObject.tag == "Player") {

				doNow = false; 
				butn.SetActive (false);
			}
		}


		public void putdownButn()
		{

			// count is not raised in the count == 2 branch, so every later press repeats that
			// branch.
			if (count <= 1) {

				cutscene.Play ();
				count++;
				lastpoint.SetActive (false);
				p1.pick = 1;
				p2.pick = 1;
				p3.pick = 1;
				doNow = false;
				butn.SetActive (false);
			
			}

			else if (count == 2) {

				cutscene2.Play ();
				lastpoint.SetActive (false);
				heli.GetComponent<Rigidbody> ().isKinematic = true;
				p1.pick = 1;
				p2.pick = 1;
				p3.pick = 1;
				Invoke ("tt", 10f);
				doNow = false;
				butn.SetActive (false);
			}
		
		
		}

		void tt()
		{

			heli.GetComponent<Rigidbody> ().isKinematic = false;
		}
	


	}
}
