using UnityEngine;

public class takeScreenshot : MonoBehaviour {
	int shotCount;


	private bool frozen;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Tab)) 
		{frozen =! frozen;
			
		}

		if (frozen) {
			Time.timeScale = 0;
		} else {
			Time.timeScale = 1;
		}


		// This fires every frame F6 is held, and the 2 doubles the capture resolution.
		if (Input.GetKey(KeyCode.F6))
		{
			shotCount++;
			Application.CaptureScreenshot("Screenshot"+shotCount+".png",2);
		}

	}
}
