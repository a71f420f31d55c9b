using UnityEngine;

public class rotate : MonoBehaviour {
	public Transform rotationPoint;

	public float rotSpeed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Turns by rotSpeed degrees per frame, not per second, so the speed depends on frame rate.
		transform.RotateAround (rotationPoint.position, Vector3.up, rotSpeed);
	
	}
}
