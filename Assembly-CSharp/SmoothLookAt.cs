using UnityEngine;

public class SmoothLookAt : MonoBehaviour
{
	// Set each frame by AStarRunner, ahead of the object along the path.
	public Vector3 target;
	public float damping = 6.0f;

	void Update ()
	{
		Quaternion rotation = Quaternion.LookRotation (target - transform.position);
		transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * damping);
	}
}
