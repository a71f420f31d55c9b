/*
 * While game.GO is false, counts timer upward each frame and keeps it formatted as
 * minutes:seconds. Once game.GO is true, it stops counting and writes that last text into tx.
 */
using UnityEngine;

public class TimerClassCountUp : MonoBehaviour {

	//timerstuff
	public float timer;
	public bool timerStarted;
	public bool sheepInside;
	private string niceTime;
	private Color textColor;
	public gameoverEnableScript game;
	private bool once;

	public GameObject tx;

	// Use this for initialization
	void Start () {
	
		sheepInside = false;
		timerStarted = false;
		once = true;

	}
	

	// Update is called once per frame
	void Update () 
	{

		if (timer >= 0) 
		{

			if (game.GO == false) {

				// The split is taken before the increment, so the text lags one frame. For
				// example, timer 125.7 gives 2 and 5, shown as 2:05.
				int minutes = Mathf.FloorToInt (timer / 60f);
				int seconds = Mathf.FloorToInt (timer - minutes * 60);
			
				timer += Time.deltaTime;
			
				niceTime = string.Format("{0:0}:{1:00}", minutes, seconds);

			} 

			else if (game.GO == true)
			{
				
				tx.GetComponent<UnityEngine.UI.Text>().text = niceTime;

			}
					
		}
			
		if (timer < 0) 
		{
			Debug.Log ("GameOver");
			timerStarted = false;
		}

	}

}
