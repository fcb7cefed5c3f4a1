/*
 * Declares InstPCR, a MonoBehaviour component with no members.
 */
using UnityEngine;


public class InstPCR : MonoBehaviour
{
}
