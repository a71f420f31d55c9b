using UnityEngine;

public class count : MonoBehaviour {

	/// <summary>
	/// Shared pickup gate: 1 allows a pickup and 0 blocks it. pickup_promode and putDown_promode
	/// toggle it.
	/// </summary>
	public int canpick;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
