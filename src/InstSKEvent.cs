using UnityEngine;


public class InstSKEvent : MonoBehaviour
{
    public InstSKEvent()
    {
    }
}
