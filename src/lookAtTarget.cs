using UnityEngine;

public class lookAtTarget : MonoBehaviour
{
	public Transform Target;
	public bool smooth = true;
	public float damping = 6.0f;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void LateUpdate ()
	{
		if (Target){
			if (smooth) {
				// Look at and dampen the rotation
				Vector3 direction = Target.position - transform.position;
				// Zeroing y keeps the turn in the horizontal plane, so only yaw changes.
				direction.y = 0;
				var rotation = Quaternion.LookRotation(direction);
				// Each frame moves deltaTime times damping of the way toward the target rotation.
				transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
			}
				else
					transform.LookAt(Target);
		}
	}
}
