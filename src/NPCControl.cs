using System;
using UnityEngine;

/// <summary>
/// An enemy unit. It flies in a wing's slot until the wing releases it (StartNPC) or frees it at
/// the end of the attack path (Free).
/// </summary>
public class NPCControl : MonoBehaviour
{
	public int Rank;

	/// <summary>
	/// Raised once, with the unit's GameObject, when the unit leaves play: killed or freed.
	/// </summary>
	public event Action<GameObject> OnDie;

	/// <summary>
	/// Turns on every Turret under the unit.
	/// </summary>
	public void ActivateTurrets()
	{
		foreach (Turret _turret in GetComponentsInChildren<Turret>(true))
			_turret.enabled = true;
	}

	/// <summary>
	/// The unit leaves its wing, keeping its place in the world, and fights on alone.
	/// </summary>
	public void StartNPC(Respawn Resp)
	{
		transform.parent = null;
		ActivateTurrets();
	}

	/// <summary>
	/// Removes the unit from play at the end of its path.
	/// </summary>
	public void Free(GameObject go)
	{
		Destroy(go);
	}

	void OnDestroy()
	{
		if (OnDie != null)
			OnDie(gameObject);
		OnDie = null;
	}
}
