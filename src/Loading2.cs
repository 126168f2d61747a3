/*
 * Empty component; its Start and Update do nothing.
 */
using UnityEngine;

public class Loading2 : MonoBehaviour {

		void Start () 
		{
		}
		
		void Update () 
		{
		}
	}
