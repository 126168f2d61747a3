// Stand-in for the bike asset's BikeControl script (outside code): only the speed limit that src
// sets, its settings created with the component as Unity's serializer does. No bike physics.
using UnityEngine;

public class BikeControl : MonoBehaviour
{
	public class BikeSetting
	{
		public float LimitForwardSpeed;
	}

	public BikeSetting bikeSetting = new BikeSetting ();
}
