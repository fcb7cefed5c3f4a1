using UnityEngine;

/// <summary>
/// A reward effect's settings: how many items it sends, where they fly to, and whether the
/// effect goes once they arrived.
/// </summary>
public class UIRespawn : MonoBehaviour
{
    public int Count;
    public RectTransform EndPoint;
    public bool DeleteAfterEnd;
}
