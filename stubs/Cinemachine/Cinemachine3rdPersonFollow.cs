// Stand-in for Cinemachine's 3rd Person Follow body component (plain): its shoulder offset as stored.
using UnityEngine;

namespace Cinemachine
{
    public class Cinemachine3rdPersonFollow : CinemachineComponentBase
    {
        public Vector3 ShoulderOffset = Vector3.zero;
    }
}
