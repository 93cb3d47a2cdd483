// Stand-in for Cinemachine's Tracked Dolly body component (plain): its path offset as stored.
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineTrackedDolly : CinemachineComponentBase
    {
        public Vector3 m_PathOffset = Vector3.zero;
    }
}
