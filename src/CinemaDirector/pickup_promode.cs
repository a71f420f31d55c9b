/*
 * Shows a button while a Player-tagged collider is inside the trigger, and on a press either
 * starts a pickup or plays the refusal voice, depending on the shared count component's canpick. A
 * pickup hides the markers, plays the cutscene, freezes the helicopter's rigidbody and sets
 * canpick to 0. After that, presses are refused until putDown_promode sets canpick back to 1.
 * After 13.5 s, transfer moves camp to its next dot, and after 15 s tt unfreezes the helicopter.
 */
using UnityEngine;

namespace CinemaDirector
{
	public class pickup_promode : MonoBehaviour
	{

		public GameObject survivours;
		bool doNow;
		public GameObject lastpoint;
		public Transform[] dot;

		public GameObject pik1, pik2, pik3;
		public int range;
		public GameObject camp;
		public GameObject Ontriiger;
		public GameObject DestPoint;
		public GameObject butn;
		public Cutscene cutscene;
		public Cutscene voice;
		public GameObject heli;
		public int pick;
		public count cc;

		// Use this for initialization
		void Start()
		{
			cc = GameObject.Find ("count").GetComponent<count> ();
		
		}
	
		// Update is called once per frame
		void Update()
		{

			// The button is switched back on every frame while doNow holds, so hiding it sticks
			// only where doNow is cleared as well.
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

				butn.SetActive (false);
				doNow = false; 

			}
		}



		public void catchbutn()
		{

			switch(cc.canpick)
			{

			case 1:

				lastpoint.SetActive (false);
				Ontriiger.SetActive (false);
				DestPoint.SetActive (true);
				butn.SetActive (false);
				cutscene.Play ();
				doNow = false;
				heli.GetComponent<Rigidbody> ().isKinematic = true;
				cc.canpick = 0;
				pick = 0;
				Invoke ("tt", 15f);
				Invoke ("transfer", 13.5f);
				break;

			case 0:

				Debug.Log("Cant Pick");
				voice.Play ();
				break;

			default:
				break;


			}



				
		}

		public void putdownButn()
		{

			pik1.GetComponent<pickup> ().pick = 1;
			pik2.GetComponent<pickup> ().pick = 1;
			pik3.GetComponent<pickup> ().pick = 1;
			pick = 1;
			butn.SetActive (false);
			lastpoint.SetActive (false);

		}

		void tt()
		{

			heli.GetComponent<Rigidbody> ().isKinematic = false;

		}

		void transfer()
		{
		
			// Steps camp through dot[0] to dot[5], one step per call, so dot needs at least six
			// entries. For example, range 5 moves camp to dot[5] and wraps range to 0. A range
			// outside 0 to 5 leaves camp where it is.
			if (range == 0) {

				camp.transform.position = dot [0].position;
				range = 1;
					
					
			}

			else if (range == 1) {

				camp.transform.position = dot [1].position;
				range = 2;

			}

			else if (range == 2) {

				camp.transform.position = dot [2].position;
				range = 3;

			}

			else if (range == 3) {

				camp.transform.position = dot [3].position;
				range = 4;

			}

			else if (range == 4) {

				camp.transform.position = dot [4].position;
				range = 5;

			}

			else if (range == 5) {

				camp.transform.position = dot [5].position;
				range = 0;

			}

		}
			
	}

}
