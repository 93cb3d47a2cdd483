/*
 * Declares MonoBehaviourEx as a MonoBehaviour subclass that adds no members.
 */
using UnityEngine;

public class MonoBehaviourEx : MonoBehaviour
{
}
