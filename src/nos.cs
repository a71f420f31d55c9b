/*
 * Drives a boost meter for the helicopter found by tag "ss". While boosting, tym drains from 10 at
 * one unit per second, and the helicopter gets speed 5 until the fill reaches 0.1, then 2.5. On
 * release the speed drops to 2.5 and tym refills up to 10.
 */
using UnityEngine;
using UnityEngine.UI;

public class nos : MonoBehaviour {



	public BelvaLia.PhysicsModel.HelicopterPhysicsModel heli;
	public Image nosbutn;
	public float tym;
	bool start;
	public AudioSource aud;


	// Use this for initialization
	void Start () {
	
		heli = GameObject.FindGameObjectWithTag ("ss").GetComponent <BelvaLia.PhysicsModel.HelicopterPhysicsModel>();
		tym = 10;
		}
	
	// Update is called once per frame
	void Update () {


		if (start) {
			if (tym<=0) {
				tym =0;
				}
			tym-= Time.deltaTime;
			if(tym>=0){
				nosbutn.fillAmount =tym/10;
				if(nosbutn.fillAmount >0.1f){
					heli.speed=5;
					}
				else if(nosbutn.fillAmount <=0.1f){
					heli.speed =2.5f;
					}

				}

			}
		else if (tym >= 10) {
			tym =10;
			}
		else {
			// Adding deltaTime twice refills at double rate, so an empty meter fills in 5 seconds
			// against 10 to drain.
			tym +=Time.deltaTime + Time.deltaTime;
			if(tym <=10){
				nosbutn.fillAmount =tym/10;
				}
			}
	}

	public void speedUp(){
	
		start =true;
		aud.Play ();
		}

	public void speedDown(){
		 heli.speed =2.5f ;
		start =false;
		aud.Stop ();
		}
}
