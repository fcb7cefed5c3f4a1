using UnityEngine;

/// <summary>
/// Turret bullet
/// </summary>
public class Bullet : MonoBehaviour
{
    /// <summary>
    /// Bullet's own damage
    /// </summary>
    public float Damage;
}
