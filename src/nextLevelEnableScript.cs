using UnityEngine;

public class nextLevelEnableScript : MonoBehaviour {

    public GameObject NM;
	// Use this for initialization
	void Start () {
        // Freeze time and audio, show the next-level menu, and record the level as cleared.
        Time.timeScale = 0;
		AudioListener.pause = true;
        NM.SetActive(true);
	PlayerPrefs.SetInt ("LevelClear",1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
