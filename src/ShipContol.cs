using UnityEngine;

/// <summary>
/// The player's ship.
/// </summary>
public class ShipContol : MonoBehaviour
{
	public static ShipContol Instance;
	// The ship's picture in the menus.
	public Sprite MainPic;

	void Awake()
	{
		Instance = this;
	}
}
