using UnityEngine;
using CinemaDirector;
using UnityEngine.SceneManagement;

namespace CinemaDirector {
	public class dropSurvivours : MonoBehaviour 
	{
		public GameObject survivors;
		[SerializeField] private bool start;
		 private float tym;
     private bool doNow;
     public GameObject butn;
     public GameObject heli;
     public GameObject lastpoint;
     public Cutscene cutscene;

    // Use this for initialization
    void Start () 
		{
				tym = 1.0f;
		}
 
	    // Update is called once per frame
	    void Update () 
		{
      // This runs every frame while the player is inside, until catchbutn clears the flag.
      if (doNow)
      {
        butn.SetActive(true);
      }
		}

    void OnTriggerEnter(Collider other) 
	{
		if (other.gameObject.tag == "Player")
		{
		    // The flag is cleared on exit or by catchbutn, so the button stays available until the
		    // player leaves the zone or drops the survivors.
		    doNow = true;
		}
	}

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            doNow = false;
            butn.SetActive(false);
		}

    }

    public void catchbutn()
        {
          PlayerPrefs.SetInt("LevelClear", 1);
          start = true;
          heli.GetComponent<Rigidbody>().isKinematic = true;
          survivors.SetActive(true);
          butn.SetActive(false);
          doNow = false;
          lastpoint.SetActive(false);
          // The helicopter stays frozen for 10 seconds before tt restores physics. The string must
          // match the method name.
          Invoke("tt",10);
          cutscene.Play();

        }

        void tt()
        {
          heli.GetComponent<Rigidbody>().isKinematic = false;
        }
}
}
