/*
 * Builds an endless road out of repeated copies of one environment piece, chosen by
 * MainMenu.myMode, and removes pieces the player has passed. Start records the native piece's
 * position and parks the template piece. After that, this object's trigger hits do the work. A
 * "next" marker moves the template one step further along -z and clones it there. A "start" marker
 * destroys the native piece the first time and an earlier clone after that. Clones are kept in
 * tempObj, written at slot num by "next" and read at num - 1 by "start", which is the only place
 * num advances.
 */
using UnityEngine;

public class EnvironmentCreator : MonoBehaviour {
    public GameObject nativeCity;
    public GameObject nextCity;  

    public GameObject nativeDesert;
    public GameObject nextDesert;

    public GameObject nativeForest;
    public GameObject nextForest;

    public GameObject nativeLake;
    public GameObject nextLake;

    /// <summary>
    /// Holds clones by num, the count of "start" markers passed so far, with room for 1000.
    /// </summary>
    private GameObject[] tempObj;

    private Vector3 nativePosCity;
    private Vector3 nextPosCity;

    private Vector3 nativePosDesert;
    private Vector3 nextPosDesert;

    private Vector3 nativePosForest;
    private Vector3 nextPosForest;

    private Vector3 nativePosLake;
    private Vector3 nextPosLake;

    private int num;

    // Use this for initialization
    void Start () {

        tempObj = new GameObject[1000];
        num = 0;
        if (MainMenu.myMode == MainMenu.mode.City)
        {
            // The walk of clone positions begins at the native piece's z, so the first clone lands
            // one step further along -z than the native piece.
            nativePosCity = nativeCity.transform.position;
            nextPosCity = nativePosCity;
            // The template is parked at the origin until the first "next" marker moves it.
            nextCity.transform.position = new Vector3(0, 0, 0);
        }
        else if (MainMenu.myMode == MainMenu.mode.Desert)
        {
            nativePosDesert = nativeDesert.transform.position;
            nextPosDesert = nativePosDesert;
            nextDesert.transform.position = new Vector3(0, 0, 0);
        }
        else if (MainMenu.myMode == MainMenu.mode.Forest)
        {
            nativePosForest = nativeForest.transform.position;
            nextPosForest = nativePosForest;
            nextForest.transform.position = new Vector3(0, 0, 0);
        }
        else if (MainMenu.myMode == MainMenu.mode.Lake)
        {
            nativePosLake = nativeLake.transform.position;
            nextPosLake = nativePosLake;
            // Lake pieces sit 2.6 units up, and every later lake clone keeps that height.
            nextLake.transform.position = new Vector3(0, 2.6f, 0);
        }


    }
	
	// Update is called once per frame
	void Update () {

    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("next"))
        {
            if (MainMenu.myMode == MainMenu.mode.City)
            {
                print("trigering");
                // Deactivating the marker stops it from firing again.
                col.gameObject.SetActive(false);
                // Each clone goes 500 units further along -z than the last, with x and y reset to
                // 0 whatever the native piece used: a native piece at z = 0 gives clones at -500,
                // -1000, -1500.
                float z = nextPosCity.z - 500;
                nextPosCity = new Vector3(0, 0, z);
                // The template itself is moved before Instantiate, so it always sits at the newest
                // clone's position.
                nextCity.transform.position = nextPosCity;
                tempObj[num] = Instantiate(nextCity, nextCity.transform.position, nextCity.transform.rotation);
   
            } else if (MainMenu.myMode == MainMenu.mode.Desert)
            {
                col.gameObject.SetActive(false);
                float z = nextPosDesert.z - 500;
                nextPosDesert = new Vector3(0, 0, z);
                nextDesert.transform.position = nextPosDesert;
                tempObj[num] = Instantiate(nextDesert, nextDesert.transform.position, nextDesert.transform.rotation);
            } else if (MainMenu.myMode == MainMenu.mode.Forest)
            {
                col.gameObject.SetActive(false);
                float z = nextPosForest.z - 500;
                nextPosForest = new Vector3(0, 0, z);
                nextForest.transform.position = nextPosForest;
                tempObj[num] = Instantiate(nextForest, nextForest.transform.position, nextForest.transform.rotation);
                print("num: " + num);
            }
            else if (MainMenu.myMode == MainMenu.mode.Lake)
            {
                col.gameObject.SetActive(false);
                // Lake pieces step 730.4 units instead of 500.
                float z = nextPosLake.z - 730.4f;
                nextPosLake = new Vector3(0, 2.6f, z);
                nextLake.transform.position = nextPosLake;
                tempObj[num] = Instantiate(nextLake, nextLake.transform.position, nextLake.transform.rotation);
                print("num: " + num);
            }



        }
        if (col.gameObject.CompareTag("start"))
        {
            if (MainMenu.myMode == MainMenu.mode.City)
            {
                col.gameObject.SetActive(false);
                // The first "start" marker removes the native piece; once Unity has destroyed it,
                // the field compares equal to null, so later markers fall through to the clone at
                // num - 1. With next, start, next, start: clone A fills slot 0, the first start
                // destroys the native piece and sets num to 1, clone B fills slot 1, and the
                // second start destroys slot 0, clone A.
                if (nativeCity != null)
                {
                    Destroy(nativeCity);
                }
                else
                {
                    Destroy(tempObj[num - 1]);
                }
                // Because num moves only here, two "next" markers with no "start" between them
                // write to the same slot.
                num++;
            }
            else if (MainMenu.myMode == MainMenu.mode.Desert)
            {
                col.gameObject.SetActive(false);
                if (nativeDesert != null)
                {
                    Destroy(nativeDesert);
                }
                else
                {
                    Destroy(tempObj[num - 1]);
                }
                num++;
            }
            else if (MainMenu.myMode == MainMenu.mode.Forest)
            {
                col.gameObject.SetActive(false);
                if (nativeForest != null)
                {
                    Destroy(nativeForest);
                }
                else
                {
                    Destroy(tempObj[num - 1]);
                }
                num++;
            }
            else if (MainMenu.myMode == MainMenu.mode.Lake)
            {
                col.gameObject.SetActive(false);
                if (nativeLake != null)
                {
                    Destroy(nativeLake);
                }
                else
                {
                    Destroy(tempObj[num - 1]);
                }
                num++;
            }
        }
    }

}
