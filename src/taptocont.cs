using UnityEngine;

public class taptocont : MonoBehaviour {

	// Use this for initialization

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void tap (){




		// The scene name must match a scene in the build settings exactly.
		Application.LoadLevel ("level-Main menu");
	}

	}
