using UnityEngine;

/// <summary>
/// The player's ship.
/// </summary>
public class ShipContol : MonoBehaviour
{
	public static ShipContol Instance;

	void Awake()
	{
		Instance = this;
	}
}
