using UnityEngine;

using UnityEngine.UI;


	public class firetimer : MonoBehaviour 
	{
		public Slider fire;
		float tym;
		public GameObject gameovrscript;

		// Use this for initialization
		void Start () 
		{
			tym = 60.0f;
		}

		// Update is called once per frame
		void Update ()
		{
			// Counts down from 60 seconds of scaled time, so it stops while Time.timeScale is 0.
			tym -= Time.deltaTime;
			// At zero or below, the bar stops updating and the game-over object is enabled again
			// every frame.
			if (tym > 0)
			{
				fire.value = (tym);
			} 
			else if (tym <= 0)
			{
				gameovrscript.SetActive (true);
			}

		}
		
	}
