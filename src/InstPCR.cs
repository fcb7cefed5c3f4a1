using UnityEngine;
using uScript;


public class InstPCR : MonoBehaviour
{
    public InstPCR()
    {
    }
}
