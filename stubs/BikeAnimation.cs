// Stand-in for the bike asset's BikeAnimation script (outside code): the rider's fall on a crash,
// which here only prints a line. No animation.
using System;
using UnityEngine;

public class BikeAnimation : MonoBehaviour
{
	public void myMethod ()
	{
		Console.WriteLine ("the rider falls");
	}
}
