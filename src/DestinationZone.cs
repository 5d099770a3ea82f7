using UnityEngine;

/// <summary>
/// A drop-off point, tagged "Destination". Passengers bound for destiName get down here.
/// </summary>
public class DestinationZone : MonoBehaviour
{
	public enum DestinationName
	{
		Hotel,
		Hospital
	}

	public DestinationName destiName;
}
