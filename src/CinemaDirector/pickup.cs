using UnityEngine;


namespace CinemaDirector

{
	/// <summary>
	/// Trigger zone where the player picks up survivors and starts the rescue cutscene.
	/// </summary>
	public class pickup : MonoBehaviour {
	public GameObject survivours;
		bool doNow;
		public GameObject lastpoint;
		public GameObject pik1,pik2, pik3, Ontriiger,DestPoint,butn;
		public Cutscene cutscene, voice;
		public GameObject heli; 
		public int pick;
		// Use this for initialization
		void Start () {

		
			}
		
		// Update is called once per frame
		void Update () {

			// While the player stays inside the zone, the button is shown again every frame until a
			// pickup clears doNow.
			if (doNow) {
			butn.SetActive(true);

				}






		
			}


		void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player") {
			doNow =true;
			}
		}

		void OnTriggerExit (Collider other)
		{
			if (other.gameObject.tag == "Player") {
				butn.SetActive(false);
				doNow =false;
				}
			}


		public void catchbutn()
		{


			// When pick is 1 a pickup can happen; 0 plays the refusal voice instead. Catching
			// resets pick to 0 until putdownButn sets it again.
			switch (pick) {
				case 1:
						lastpoint.SetActive(false);
						Ontriiger.SetActive(false);
						DestPoint.SetActive(true);
						butn.SetActive(false);
						doNow = false;
						cutscene.Play();
						// A kinematic body holds the helicopter still during the cutscene, and tt
						// releases it after 15 seconds.
						heli.GetComponent<Rigidbody>().isKinematic =true;
						pick =0;
				Invoke("tt",15);
		
						break;
				case 0:
						Debug.Log("Cant Pick");
						voice.Play();
						break;
				default:
						break;

				}

		}

		public void putdownButn()
		{
			pick =1;
			butn.SetActive(false);
			lastpoint.SetActive(false);
			}

		void tt(){
		heli.GetComponent<Rigidbody>().isKinematic =false;
			}
	}
}
