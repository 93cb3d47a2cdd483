// Stand-in for Cinemachine's Composer aim component (plain): its offset as stored.
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineComposer : CinemachineComponentBase
    {
        public Vector3 m_TrackedObjectOffset = Vector3.zero;
    }
}
