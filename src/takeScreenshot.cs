using UnityEngine;

public class takeScreenshot : MonoBehaviour {
	int i;


	private bool frame;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Tab)) 
		{frame =! frame;
			
		}

		if (frame) {
			Time.timeScale = 0;
		} else {
			Time.timeScale = 1;
		}


		// This fires every frame F6 is held, and the 2 doubles the capture resolution.
		if (Input.GetKey(KeyCode.F6))
		{
			i++;
			Application.CaptureScreenshot("Screenshot"+i+".png",2);
		}

	}
}
