// Stand-in for Cinemachine's Transposer body component (plain): its follow offset as stored.
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineTransposer : CinemachineComponentBase
    {
        public Vector3 m_FollowOffset = new Vector3(0f, 0f, -10f);
    }
}
