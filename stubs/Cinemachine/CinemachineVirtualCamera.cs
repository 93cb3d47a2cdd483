// Stand-in for Cinemachine's virtual camera (plain): follow/look-at targets and lens stored; its pipeline
// components are the Cinemachine components on its object or below it. No camera is moved.
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineVirtualCamera : MonoBehaviour
    {
        public Transform m_Follow;
        public Transform m_LookAt;
        public LensSettings m_Lens = LensSettings.Default;

        public Transform Follow { get => m_Follow; set => m_Follow = value; }
        public Transform LookAt { get => m_LookAt; set => m_LookAt = value; }

        public T GetCinemachineComponent<T>() where T : CinemachineComponentBase => GetComponentInChildren<T>(true);
    }
}
