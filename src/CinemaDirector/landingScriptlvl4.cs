/*
 * Shows button while an object tagged Player is inside this trigger and hides it on exit.
 * dropButton plays cutscene and swaps the UI, minimap and follow camera for a fixed camera. It
 * then freezes heli and activates two survivor-drop objects instead of one.
 */
using UnityEngine;
using CinemaDirector;


namespace CinemaDirector
{
  public class landingScriptlvl4 : MonoBehaviour
  {
    public GameObject button;
    public GameObject finalPoint;
    public GameObject heli;
    public GameObject uiCanvas;
    public GameObject dropSurvival;
    public GameObject dropSurvival2;
    public GameObject followCamera;
    public GameObject Camera;
    public GameObject miniMap;
    public Cutscene cutscene;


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
      uiCanvas.SetActive(false);
			// Requires a bl_MiniMapItem on this object, or GetComponent returns null and the call
			// throws.
			gameObject.GetComponent<bl_MiniMapItem> ().HideItem ();
			followCamera.SetActive(false);
			Camera.SetActive(true);
			miniMap.SetActive(false);
      button.SetActive(false);
      finalPoint.SetActive(false);

      // heli is frozen before both drop objects appear, so it cannot drift while they activate.
      heli.GetComponent<Rigidbody>().isKinematic = true;
      dropSurvival.SetActive(true);
      dropSurvival2.SetActive(true);


    }
    /// <summary>
    /// Gives heli back to physics and shows uiCanvas, reversing part of dropButton.
    /// </summary>
    void heliMove()
    {
      heli.GetComponent<Rigidbody>().isKinematic = false;
      uiCanvas.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {

    }
  }
}
