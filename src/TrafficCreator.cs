/*
 * Spawns the next traffic group ahead on the road each time a "traffic" marker enters this
 * object's trigger, using a group that Awake picks by mode and level.
 */
using UnityEngine;

public class TrafficCreator : MonoBehaviour {

    public GameObject[] trafficAraay;
    public GameObject endlessTraffic;

    public GameObject traffic;

    private void Awake()
    {
        if (MainMenu.isLevels)
        {
            selectTraffic();
        } else if (!MainMenu.isLevels)
        {
            traffic = endlessTraffic;
        }
    }
    // Use this for initialization
    void Start () {
        traffic.transform.position = new Vector3(-10.103f, -8.581f, 29.463f);
    }

    // Update is called once per frame
    void Update () {

    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("traffic"))
        {
            col.gameObject.SetActive(false);
            // The clone goes 486.26 units along -z from this object, not from the marker, at a
            // fixed x and y: with this object at z = -1000 it lands at z = -1486.26.
            float z = transform.position.z - 486.26f;
            traffic.transform.position = new Vector3(-10.103f, -8.581f, z);
            Instantiate(traffic, traffic.transform.position, traffic.transform.rotation);
        }
    }

    void selectTraffic()
    {
        if (MainMenu.levelNo == 1)
        {
            traffic = trafficAraay[0];
        }
        else if (MainMenu.levelNo == 2)
        {
            traffic = trafficAraay[1];
        }
        else if (MainMenu.levelNo == 3)
        {
            traffic = trafficAraay[2];
        } else if (MainMenu.levelNo == 4)
        {
            traffic = trafficAraay[3];
        }
    }
}
