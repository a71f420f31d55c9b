/*
 * Runs the main menu: a sound toggle saved under the PlayerPrefs key "MusicOn", two level-select
 * pages that show only the buttons whose PlayerPrefs flag equals 1, and one coroutine per level
 * that loads a scene asynchronously. Every level button follows the same order. It shows the
 * loading panel, starts its coroutine and pauses audio. The coroutine then waits a second, begins
 * the load and copies load progress onto the fill image and the percentage text each frame until
 * the scene is done.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class mainMenu : MonoBehaviour 
{
    /// <summary>
    /// Holds the current load; each load coroutine overwrites it when its load starts.
    /// </summary>
    AsyncOperation ao;
    public GameObject loading;

    public Image fill;
    public Text tx;


    /// <summary>
    /// play and nxtButn only ever activate these buttons, so an unlocked button stays shown until
    /// the scene reloads.
    /// </summary>
    public GameObject MM,lvlselectMenu, lvlselectMenu2, lvl2,lvl3,lvl4,lvl5,lvl6,lvl7,lvl8,promode,soundon,soundoff;



    void Start () 
    {
	// MusicOn is written as 1 only when it was never saved, so sound starts on and a saved mute
	// is kept.
	if (!PlayerPrefs.HasKey ("MusicOn"))
		PlayerPrefs.SetInt ("MusicOn",1);

	// The percentage text shows "00%" until a load coroutine writes progress into it.
	tx.text = "00%";


	PlayerPrefs.GetInt ("lvl2");
	PlayerPrefs.GetInt ("lvl3");
	PlayerPrefs.GetInt ("lvl4");
	PlayerPrefs.GetInt ("lvl5");
	PlayerPrefs.GetInt ("lvl6");
	PlayerPrefs.GetInt ("lvl7");
	PlayerPrefs.GetInt ("lvl8");
	PlayerPrefs.GetInt ("promode");

	// With MusicOn at 1 only the listener is unpaused, and the sound buttons keep their scene
	// state; with 0 the off button is shown and the on button hidden, so the buttons match the
	// saved mute.
	if (PlayerPrefs.GetInt ("MusicOn") == 1) {
		AudioListener.pause = false;
		}

	if (PlayerPrefs.GetInt ("MusicOn") == 0) {
		AudioListener.pause = true;
		soundoff.SetActive(true);
		soundon.SetActive(false);
		}

	
	}

   
    


    void Update()
    {
		// Escape also receives the Android back key, so back on the menu quits the app.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit();
			}
    }

    /// <summary>
    /// Mutes, pausing the listener only if MusicOn was 1, then saves 0 and shows the soundoff
    /// button; calling it again leaves everything muted.
    /// </summary>
    public void soundOn(){
	if (PlayerPrefs.GetInt ("MusicOn") == 1) {
		AudioListener.pause = true;
		}
	PlayerPrefs.SetInt ("MusicOn", 0);
	soundoff.SetActive(true);
	soundon.SetActive(false);
	
	}

    /// <summary>
    /// Unmutes only when the saved value is 0; when sound is already on nothing changes.
    /// </summary>
    public void soundOff(){
	if (PlayerPrefs.GetInt ("MusicOn") == 0) {
		AudioListener.pause = false;
		PlayerPrefs.SetInt ("MusicOn", 1);
		soundoff.SetActive(false);
		soundon.SetActive(true);
		}
	
	}


    /// <summary>
    /// Shows the first level-select page and reveals lvl2 to lvl5 and promode for each flag saved
    /// as 1; a missing key reads as 0 and stays hidden.
    /// </summary>
    public void play()
    {
        MM.SetActive(false);
        lvlselectMenu.SetActive(true);

	if (PlayerPrefs.GetInt ("lvl2") == 1) {
		lvl2.SetActive (true);
			}

	if (PlayerPrefs.GetInt ("lvl3") == 1) {
		lvl3.SetActive (true);
		}

	if (PlayerPrefs.GetInt ("lvl4") == 1) {
		lvl4.SetActive (true);
		}

	if (PlayerPrefs.GetInt ("lvl5") == 1) {
		lvl5.SetActive (true);
		}
	if(PlayerPrefs.GetInt("promode") == 1){
		promode.SetActive(true);
		}


    }

    /// <summary>
    /// The second page reveals lvl5 to lvl8, so lvl5 is checked on both pages.
    /// </summary>
    public void nxtButn(){

        lvlselectMenu.SetActive(false);
        lvlselectMenu2.SetActive(true);


	if (PlayerPrefs.GetInt ("lvl5") == 1) {
		lvl5.SetActive (true);
		}
	if (PlayerPrefs.GetInt ("lvl6") == 1) {
		lvl6.SetActive (true);
		}
	if (PlayerPrefs.GetInt ("lvl7") == 1) {
		lvl7.SetActive (true);
		}
	if (PlayerPrefs.GetInt ("lvl8") == 1) {
		lvl8.SetActive (true);
		}


        }
		


    public void backbutn()
    {
        MM.SetActive(true);
        lvlselectMenu.SetActive(false);
    }

    public void backbutn2()
    {
        lvlselectMenu.SetActive(true);
        lvlselectMenu2.SetActive(false);
    }




    /// <summary>
    /// Audio is paused so menu sound stops during the load; the coroutine runs on this component
    /// and stops if this object is disabled or destroyed.
    /// </summary>
    public void lvl1()
    {
	loading.SetActive (true);
	StartCoroutine (Loadlvl1 ());
	AudioListener.pause = true;
       
    }
    public void lvl02()
    {
	loading.SetActive (true);
	StartCoroutine (Loadlvl2 ());
	AudioListener.pause = true;
       
    }
    public void lvl03()
    {
	loading.SetActive (true);
	StartCoroutine (Loadlvl3 ());
	AudioListener.pause = true;
       
    }
    public void lvl04()
    {
	loading.SetActive (true);
	StartCoroutine (Loadlvl4 ());
	AudioListener.pause = true;
       
    }

    public void lvl05()
    {
	loading.SetActive (true);
	StartCoroutine (Loadlvl5 ());
	AudioListener.pause = true;
       
    }

    public void lvl06()
    {
	loading.SetActive (true);
	StartCoroutine (Loadlvl6 ());
	AudioListener.pause = true;
       
    }

    public void lvl07()
    {
	loading.SetActive (true);
	StartCoroutine (Loadlvl7 ());
	AudioListener.pause = true;
       
    }

    public void lvl08()
    {
	loading.SetActive (true);
	StartCoroutine (Loadlvl8 ());
	AudioListener.pause = true;
       
    }

    public void promode01(){
		loading.SetActive (true);
		StartCoroutine (promode1 ());
		AudioListener.pause = true;

		}

    IEnumerator Loadlvl1(){
	// WaitForSeconds counts scaled time, so this one-second delay lets the loading panel appear
	// before the load begins.
	yield return new WaitForSeconds (1);
	ao = Application.LoadLevelAsync ("level 1");
	ao.allowSceneActivation = true;
	// Progress runs from 0 to 0.9 while the scene loads; since activation is allowed, the scene
	// then activates and isDone becomes true, ending the loop. For example, progress 0.456 gives a
	// fill of 0.456 and the text "45%", because the cast truncates.
	while (ao.isDone == false) {
			fill.fillAmount =ao.progress;
			tx.text =(int)(ao.progress*100) +"%";
			// At 0.9 the display jumps to "100%" and a full fill rather than showing "90%".
			if(ao.progress == 0.9f){
				tx.text="100%";
				fill.fillAmount =1;

				}
			Debug.Log (ao.progress);
			yield return null;
		}
	
	

	}

	IEnumerator Loadlvl2(){
	yield return new WaitForSeconds (1);
	ao = Application.LoadLevelAsync ("level 2");
	ao.allowSceneActivation = true;
	while (ao.isDone == false) {
			fill.fillAmount = ao.progress;
			tx.text = (int)(ao.progress * 100) + "%";
			if (ao.progress == 0.9f) {
					tx.text="100%";
				fill.fillAmount = 1;

					}
			Debug.Log (ao.progress);
			yield return null;
			}

		}

	IEnumerator Loadlvl3(){
	yield return new WaitForSeconds (1);
	ao = Application.LoadLevelAsync ("level 3");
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

	IEnumerator Loadlvl4(){
	yield return new WaitForSeconds (1);
	ao = Application.LoadLevelAsync ("level 4");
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



	IEnumerator Loadlvl5(){
	yield return new WaitForSeconds (1);
	ao = Application.LoadLevelAsync ("level 5");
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


	IEnumerator Loadlvl6(){
	yield return new WaitForSeconds (1);
	ao = Application.LoadLevelAsync ("level 6");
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


	IEnumerator Loadlvl7(){
	yield return new WaitForSeconds (1);
	ao = Application.LoadLevelAsync ("level 7");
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

	IEnumerator Loadlvl8(){
	yield return new WaitForSeconds (1);
	ao = Application.LoadLevelAsync ("level 8");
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



	IEnumerator promode1(){
		yield return new WaitForSeconds (1);
		ao = Application.LoadLevelAsync ("level-promode");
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




    public void moreAppsButn()
    {
    }

    /// <summary>
    /// Application.Quit has no effect when running in the editor.
    /// </summary>
    public void QuitButn()
    {
        Application.Quit();
    }

}
