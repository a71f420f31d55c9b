/*
 * Handles the in-level menu. Pause and resume toggle Time.timeScale, the audio listener and the
 * GUI and PM panels. Restart, main menu and next level each load a scene, next level
 * asynchronously with the same progress display as the main menu. Start applies the saved MusicOn
 * setting and finds the adMob component tagged "admob", which shows ads on pause and on next
 * level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class pausemenu : MonoBehaviour {

    public GameObject PM,GUI;
	public Text tx;
	/// <summary>
	/// once lets pauseButn write the "Pause" key only on the first pause after this scene loads.
	/// </summary>
	bool once;
	AsyncOperation ao;
	public GameObject loading;
	public Image fill;
	adMob ad;
	// Use this for initialization
	void Start () {
	PlayerPrefs.GetInt("MusicOn");
		tx.text = "00%";
		if (PlayerPrefs.GetInt ("MusicOn") == 1) {
			AudioListener.pause = false;
			}
		
		if (PlayerPrefs.GetInt ("MusicOn") == 0) {
			AudioListener.pause = true;
			}
		once =true;
		ad =GameObject.FindWithTag ("admob").GetComponent <adMob>();
		
		}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void pauseButn()
    {
        Time.timeScale = 0;
        GUI.SetActive(false);
        PM.SetActive(true);
		AudioListener.pause = true;
		if (once) {
			PlayerPrefs.SetInt("Pause",1);
			once =false;
			}
	ad.showAds ();
        
    }

    public void resumeButn()
    {
        Time.timeScale = 1;
        GUI.SetActive(true);
        PM.SetActive(false);
		AudioListener.pause = false;
    }

    public void restartbutn()
    {
		Time.timeScale = 1;
		AudioListener.pause = false;
		// timeScale and listener pause are static and persist across scene loads, so they are
		// restored before loading.
		Application.LoadLevel(Application.loadedLevel);
        
    }

    public void mainmenuButn()
    {
		Time.timeScale = 1;
		AudioListener.pause = false;
		Application.LoadLevel("MainMenu");
    }
	public void nextlevelButn()
	{
		ad.showAds ();
		loading.SetActive(true);
		// timeScale must be 1 before the coroutine starts, since WaitForSeconds counts scaled time
		// and would never finish while time is paused.
		Time.timeScale = 1;
		StartCoroutine (LoadNextLevel ());
		}
	IEnumerator LoadNextLevel(){
		yield return new WaitForSeconds (1);
		Time.timeScale = 1;
		// loadedLevel+1 loads the scene after the current one in build order.
		ao = Application.LoadLevelAsync (Application.loadedLevel+1);
		ao.allowSceneActivation = true;
		while (ao.isDone == false) {
			fill.fillAmount =ao.progress;
			tx.text =(int)(ao.progress*100) +"%";
			if(ao.progress == 0.9f){
				tx.text="100%";
				fill.fillAmount =1;
				}
			Debug.Log (ao.progress);
			yield return null;
			}

		}
}
