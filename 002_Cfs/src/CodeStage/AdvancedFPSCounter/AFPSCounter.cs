// Stand-in for CodeStage Advanced FPS Counter (plain): the live counter as Instance, its mode and forced
// frame rate stored; nothing is measured or shown. Kept beside the library's enums the tree holds.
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
        void OnDestroy() { if (Instance == this) Instance = null; }
    }
}
