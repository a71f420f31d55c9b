/*
 * Shows button while an object tagged Player is inside this trigger and hides it when that object
 * leaves. dropButton plays cutscene and pauses fireScene. It then hides the UI, the minimap and
 * the follow camera in favour of a fixed camera. It freezes heli and, one second later, releases
 * car to physics.
 */
using UnityEngine;
using CinemaDirector;


namespace CinemaDirector
{
  public class landingScript_car : MonoBehaviour
  {
    public GameObject button;
    public GameObject finalPoint;
    public GameObject heli;
    public GameObject uiCanvas;
    public GameObject dropSurvival;
    public GameObject followCamera;
    public GameObject Camera;
    public GameObject miniMap;
    public Cutscene cutscene;
    public Cutscene fireScene;
    public GameObject car;


    // Use this for initialization
    void Start()
    {
    }
    void OnTriggerEnter(Collider other)
    {
      if (other.gameObject.tag == "Player")
      {
        button.SetActive(true);
      }
    }
    void OnTriggerExit(Collider other)
    {
      if (other.gameObject.tag == "Player")
      {

        button.SetActive(false);
      }
    }
    public void dropButton()
    {
      cutscene.Play();
      // fireScene is paused, not stopped.
      fireScene.Pause();
      uiCanvas.SetActive(false);
			// GetComponent needs a bl_MiniMapItem on this same object; otherwise this line throws.
			gameObject.GetComponent<bl_MiniMapItem> ().HideItem ();
			followCamera.SetActive(false);
			Camera.SetActive(true);
			miniMap.SetActive(false);
      button.SetActive(false);
      finalPoint.SetActive(false);

      // cardrop runs one second later, by which time heli is already frozen by the next line.
      Invoke("cardrop", 1);
      heli.GetComponent<Rigidbody>().isKinematic = true;


    }
    /// <summary>
    /// Undoes the heli freeze and restores uiCanvas.
    /// </summary>
    void heliMove()
    {
      heli.GetComponent<Rigidbody>().isKinematic = false;
      uiCanvas.SetActive(true);
    }

    /// <summary>
    /// Clearing isKinematic lets the physics engine move car from here on.
    /// </summary>
    void cardrop()
    {
      car.GetComponent<Rigidbody>().isKinematic = false;
    }

    // Update is called once per frame
    void Update()
    {

    }
  }
}
