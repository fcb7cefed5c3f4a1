using UnityEngine;

public class TurretRankChanger : MonoBehaviour
{
    /// <summary>
    /// Array type rank turret
    /// </summary>
    public TurretRank[] Rank;

    /// <summary>
    /// Turret state of the minimum ranking (level)
    /// </summary>
    public int MinRank = 1;

    /// <summary>
    /// Turret state maximum ranking (level)
    /// </summary>
    public int MaxRank = 5;

	/// <summary>
	/// Applies the damage of the turret's rank
	/// </summary>
	void Start () {

        Turret turret = GetComponent<Turret>();
        // Turret.Rank is 1-based while the array is 0-based; the clamp keeps out-of-range ranks on
        // the nearest defined entry, e.g. rank 7 with five entries uses index 4.
        int rank = Mathf.Clamp(turret.Rank - 1, 0, Rank.Length - 1);
        Bullet bullet = turret.Bullet.GetComponentInChildren<Bullet>();
        
        if (bullet)
        {
            // addDMG stores only the difference from the bullet's own damage, so the bullet damage
            // plus addDMG equals the rank's damage.
            turret.addDMG = Rank[rank].Damage - bullet.Damage;
        }
	}
}

/// <summary>
/// Turret rank, which specifies the damage
/// </summary>
[System.Serializable]
public class TurretRank
{
    public float Damage;
}
