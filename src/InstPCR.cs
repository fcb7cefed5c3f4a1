using UnityEngine;


public class InstPCR : MonoBehaviour
{
    public InstPCR()
    {
    }
}
