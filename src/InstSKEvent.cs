using UnityEngine;
using uScript;


public class InstSKEvent : MonoBehaviour
{
    public InstSKEvent()
    {
    }
}
