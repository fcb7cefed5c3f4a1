/*
 * Declares InstSKEvent, a MonoBehaviour component with no members.
 */
using UnityEngine;


public class InstSKEvent : MonoBehaviour
{
}
