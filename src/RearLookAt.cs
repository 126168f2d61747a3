/*
 * Each frame, turns this object in local space to face its target, with the position vector added
 * to the direction as an offset.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RearLookAt : MonoBehaviour
{

	public Transform target;
	public Vector3 position;

	void Update()
	{ 
		var relativePos = target.localPosition - transform.localPosition;
		var rotation = Quaternion.LookRotation (relativePos + position);
		transform.localRotation = rotation;
	}
}
