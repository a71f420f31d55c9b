using UnityEngine;

public class DayToNight : MonoBehaviour {

    public Light DL;//Direction light
    [SerializeField]
    private float tym;//time before changes
    private bool stop;
	public GameObject fire;
	public GameObject spotlight;
	// Use this for initialization
	void Start () {

        tym = 10f;// change after 10 secs
        stop = false;

	}
	
	// Update is called once per frame
	void Update () {

        tym -= Time.deltaTime;

        if(tym <= 0.0f && stop == false)
        {

            // Dims by 0.1 every 10 seconds. From an intensity of 1, the spotlight turns on after
            // about 70 seconds and the light reaches 0 after about 90.
            DL.intensity = DL.intensity - 0.1f;// intensity variation
            tym = 10;//reset to 10 secs countt

			if (DL.intensity <= 0.3f)
			{

				spotlight.SetActive (true);

			}

            // Clamps to 0 and stops, so no more dimming steps run after night falls.
            if (DL.intensity <= 0.14f)
            {
                DL.intensity = 0f;// condition to stop
                stop = true;
				fire.SetActive (true);

            }



        }


	
	}
}
