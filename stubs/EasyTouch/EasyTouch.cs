// Stand-in for EasyTouch's EasyTouch component (plain): held in a field by the project; no members are called.
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    public class EasyTouch : MonoBehaviour { }
}
