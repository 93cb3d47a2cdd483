// Stand-in for Cinemachine's Brain (plain): the default blend as stored; no blending is done.
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineBrain : MonoBehaviour
    {
        public CinemachineBlendDefinition m_DefaultBlend = new CinemachineBlendDefinition { m_Time = 2f };
    }

    [System.Serializable]
    public struct CinemachineBlendDefinition
    {
        public float m_Time;
    }
}
