using UnityEngine;

/// <summary>
/// Ship turret that fires its bullet
/// </summary>
public class Turret : MonoBehaviour
{
    /// <summary>
    /// Turret rank (level), starting from 1
    /// </summary>
    public int Rank = 1;

    /// <summary>
    /// Bullet object the turret fires
    /// </summary>
    public GameObject Bullet;

    /// <summary>
    /// Damage added to the bullet's own damage
    /// </summary>
    public float addDMG;
}
