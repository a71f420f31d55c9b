/*
 * Plays the assigned cutscene when an object tagged Player enters this trigger collider.
 */
using UnityEngine;

namespace CinemaDirector {
public class death : MonoBehaviour {

    public GameObject gameover;
    public Cutscene cutscene;

// Use this for initialization
void Start () {

	}

void OnTriggerEnter(Collider other) 
	{
		if (other.gameObject.tag == "Player")
		{
      cutscene.Play ();
		}
	}

}
}
