/*
 * Offers a drop button while an object tagged Player is inside this trigger. Leaving the trigger
 * hides the button again. Pressing it runs dropButton, which plays cutscene, hides the UI, minimap
 * and follow camera in favour of a fixed camera, freezes heli and activates dropSurvival.
 */
using UnityEngine;
using CinemaDirector;

namespace CinemaDirector {
	public class landingScript : MonoBehaviour 
	{
		public GameObject button;
		public GameObject finalPoint;
		public GameObject heli;
		public GameObject uiCanvas;
		public GameObject dropSurvival;
		public GameObject followCamera;
		public GameObject Camera;
		public GameObject miniMap;
        public Cutscene cutscene;
	    private adMob ad;
      public bool isLevel7;

	  // Use this for initialization
	  void Start () 
		{
      // The lookup runs once, so an object tagged admob carrying adMob must exist when this
      // component starts, or dropButton cannot show ads.
      ad = GameObject.FindWithTag ("admob").GetComponent<adMob>();
		}
	 
		void OnTriggerEnter(Collider other) 
	{
		if (other.gameObject.tag == "Player")
		{
			button.SetActive (true);
		}
	}
		void OnTriggerExit(Collider other) 
	{
		if (other.gameObject.tag == "Player")
		{

			button.SetActive (false);
		}
	}
    public void dropButton()
    {
      cutscene.Play();
      uiCanvas.SetActive (false);
			gameObject.GetComponent<bl_MiniMapItem> ().HideItem ();
			followCamera.SetActive (false);
			Camera.SetActive (true);
			miniMap.SetActive (false);
      button.SetActive (false);
      finalPoint.SetActive (false);

      // With isKinematic true, physics no longer moves heli, so it holds position during the drop.
      heli.GetComponent<Rigidbody>().isKinematic = true;
      dropSurvival.SetActive (true);

        ad.showAds ();
        // Only the component flagged isLevel7 sets the lvl8 key to 1 in PlayerPrefs.
        if (isLevel7)
        {
          PlayerPrefs.SetInt("lvl8", 1);
        }


	}
        
        /// <summary>
        /// Reverses the freeze from dropButton and shows uiCanvas again.
        /// </summary>
        void heliMove()
        {
			heli.GetComponent<Rigidbody>().isKinematic = false;
			uiCanvas.SetActive (true);
        }

	    // Update is called once per frame
	    void Update () 
	{
	
	}
    }
}
