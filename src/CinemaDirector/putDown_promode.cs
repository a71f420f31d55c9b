/*
 * While the Player is in the trigger, the button is shown. Each press plays the cutscene and sets
 * the shared count.canpick to 1, so pickup_promode accepts its next pickup. It also adds 4 to
 * counter, shows counter in txt's Text, and adds 40 seconds to the TimerClass countdown.
 */
using UnityEngine;
using CinemaDirector;

namespace CinemaDirector
{
	public class putDown_promode : MonoBehaviour
	{

		public pickup p1;
		public pickup p2;
		public pickup p3;
		public int counter;
		public GameObject txt;
		public TimerClass t;
		public float count;
		public bool doNow;
		public GameObject butn;
		public Cutscene cutscene;
		public Cutscene cutscene2;
		public count cc;
		public GameObject lastpoint;



		// Use this for initialization
		void Start()
		{

			// The lookup is by object name, so the scene needs an object named count carrying the
			// count component.
			cc = GameObject.Find ("count").GetComponent<count> ();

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


			cutscene.Play ();
			cc.canpick = 1;
			counter = counter + 4;
			txt.GetComponent<UnityEngine.UI.Text> ().text = counter.ToString ();
			t.timer = t.timer + 40;
			lastpoint.SetActive (false);
			doNow = false;
			butn.SetActive (false);




		}

	

	}
}
