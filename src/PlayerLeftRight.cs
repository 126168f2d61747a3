using UnityEngine;

/// <summary>
/// Slides the object sideways while a left or right button is held.
/// </summary>
public class PlayerLeftRight : MonoBehaviour {


    /// <summary>
    /// Static, so any script can read the held direction. Start clears both flags.
    /// </summary>
    public static bool isLeft;
    public static bool isRight;

    private float leftValue;
    private float rightValue;

    private int myValue;

	// Use this for initialization
	void Start () {
        isLeft = false;
        isRight = false;
    }

    // Update is called once per frame
    void Update() {
        print(transform.position.x);
        // The road runs toward -z, so the rider's right is -x: right subtracts from x and left adds,
        // each at one unit per second, down to -6 and up to 6. If both are held within the limits,
        // the moves cancel.
        if (isRight)
        {
            if (transform.position.x > -6)
            {
                float val = transform.position.x;
                val -= Time.deltaTime * 1f;
                transform.position = new Vector3(val, transform.position.y, transform.position.z);
            }
        }

        if (isLeft)
        {
            if (transform.position.x < 6)
            {

                float val = transform.position.x;
                val += Time.deltaTime * 1f;
                transform.position = new Vector3(val, transform.position.y, transform.position.z);
            }
        }
    }

    public void leftPointerDown()
    {
        isLeft = true;
    }
    public void leftPointerUp()
    {
        isLeft = false;
    }

    public void RightPointerDown()
    {
        isRight = true;
    }

    public void RightPointerUp() 
    {
        isRight = false;
    }
}
