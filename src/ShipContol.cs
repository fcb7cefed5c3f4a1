using UnityEngine;

/// <summary>
/// The player's ship.
/// </summary>
public class ShipContol : MonoBehaviour
{
	public static ShipContol Instance;
	// The player's ship object.
	public static GameObject Player;
	// Set while the HUD's ship button is held.
	public static bool ButtonDown;
	// The ship's picture in the menus.
	public Sprite MainPic;
	public ShipControlType ControlType;

	void Awake()
	{
		Instance = this;
		Player = gameObject;
		ControlType = GameEnvironment.ControlType;
	}

	/// <summary>
	/// Turns off every Turret under the ship.
	/// </summary>
	public void DeActivateTurrets()
	{
		foreach (Turret _turret in GetComponentsInChildren<Turret>(true))
			_turret.enabled = false;
	}
}
