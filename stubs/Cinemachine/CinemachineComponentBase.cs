// Stand-in for Cinemachine's pipeline component base (plain).
using UnityEngine;

namespace Cinemachine
{
    public abstract class CinemachineComponentBase : MonoBehaviour { }
}
