using UnityEngine;

public class LiveMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        // Moves one unit per frame until z reaches 840, then jumps back to 197.83 to loop.
        if (transform.position.z <= 840f)
        {
            transform.Translate(0f, 0f, 1f);
        }
        if(transform.position.z>= 840f)
        {
            transform.position = new Vector3(0, 0, 197.83f);
        }
	}
}
