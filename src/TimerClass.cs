using UnityEngine;

public class TimerClass : MonoBehaviour {

	//timerstuff
	public float timer;
	public bool timerStarted;
	public bool sheepInside;
	private string niceTime;
	private Color textColor;
	public GameObject GameOver;
	private bool once;


	// Use this for initialization
	void Start () {
	
		sheepInside = false;
		timerStarted = false;
		once = true;

	}
	

	// Update is called once per frame
	void Update () 
	{

		// Under 50 seconds remaining the text turns green. The Color constructor takes values from
		// 0 to 1, so 255 renders as white.
		if (timer < 50f) {

			gameObject.GetComponent<UnityEngine.UI.Text> ().color = new Color32 (50, 150, 0, 255);
			Debug.Log ("hello");

		} else {

			gameObject.GetComponent<UnityEngine.UI.Text> ().color = new Color (255, 255, 255);

		}

		if (timer > 0) //if the timer is going
		{
			int minutes = Mathf.FloorToInt (timer / 60f);
			// Example: 125.7 seconds shows "2:05".
			int seconds = Mathf.FloorToInt (timer - minutes * 60);

			timer -= Time.deltaTime;
			
			niceTime = string.Format("{0:0}:{1:00}", minutes, seconds);

			gameObject.GetComponent<UnityEngine.UI.Text>().text = niceTime;
			 
		}
			
		else //if the timer ends
		{
			// Disabling this object stops its own Update, so the once flag only matters if the
			// object is enabled again; PlayerPrefs records the game over once per run.
			GameOver.SetActive(true);
			gameObject.SetActive(false);
			if (once == true) {

				PlayerPrefs.SetInt ("GameOver", 1);
				once = false;

			}
		}
			
		if (timer <= 0) //if the timer is over
		{
			Debug.Log ("GameOver");
			timerStarted = false;
		}

	}

}
