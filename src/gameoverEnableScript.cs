using UnityEngine;


	public class gameoverEnableScript : MonoBehaviour 
	{
		public GameObject GOM;
		public GameObject GUI;
		public bool GO;
		private adMob ad;

		// Use this for initialization
		void Start ()
		{
		ad = GameObject.FindWithTag ("admob").GetComponent<adMob>();
		ad.showAds ();

			// Setting scaled time to 0 also halts firetimer's countdown. Both time and audio stay
			// paused until something resets them.
			Time.timeScale = 0;
      AudioListener.pause = true;
			GUI.SetActive (false);
			GOM.SetActive (true);
			GO = true;
		}

		// Update is called once per frame
		void Update () 
		{

		}
	}
