// Stand-in for Cinemachine's Framing Transposer body component (plain): its offset as stored.
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineFramingTransposer : CinemachineComponentBase
    {
        public Vector3 m_TrackedObjectOffset = Vector3.zero;
    }
}
