/*
 * Spins the object rotateSpeed degrees per frame about one axis, checking X, then Y, then Z, so
 * only the first flag that is set applies.
 */
using UnityEngine;

public class RotateCheckpoint : MonoBehaviour {
	public  bool rotateX;
	public bool rotateY;
	public bool rotateZ;

	public float rotateSpeed = 2.0f;
	void Start () {
	
	}
	
	void Update () {
		rotateMethod ();
	}

	void rotateMethod()
	{
		if (rotateX) 
		{
			transform.Rotate (rotateSpeed, 0, 0);

		}
		else if (rotateY) 
		{
			transform.Rotate (0, rotateSpeed, 0);
		}
		else if (rotateZ) 
		{
			transform.Rotate (0, 0, rotateSpeed);
		}

	}
}
