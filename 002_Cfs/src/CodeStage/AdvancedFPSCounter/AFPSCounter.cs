// Stand-in for CodeStage Advanced FPS Counter (plain): the live counter as Instance, its mode and forced
// frame rate stored; a forced frame rate is kept as Application.targetFrameRate every frame; nothing is
// measured or shown (the start's console prints the counter while its mode is Normal). Kept beside the
// library's enums the tree holds.
using UnityEngine;

namespace CodeStage.AdvancedFPSCounter
{
    public class AFPSCounter : MonoBehaviour
    {
        public static AFPSCounter Instance { get; private set; }

        public OperationMode OperationMode { get; set; } = OperationMode.Normal;
        public bool ForceFrameRate { get; set; }
        public int ForcedFrameRate { get; set; } = -1;

        void Awake() { if (Instance == null) Instance = this; }
        void Update() { if (ForceFrameRate) Application.targetFrameRate = ForcedFrameRate; }
        void OnDestroy() { if (Instance == this) Instance = null; }
    }
}
