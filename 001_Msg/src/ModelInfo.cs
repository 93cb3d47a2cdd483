using UnityEngine;

/// <summary>
/// Marks a cached scene model of ModelManager: its effect particle or linked object and whether it
/// is drawn in focus-line mode.
/// </summary>
public class ModelInfo : MonoBehaviour
{
    public GameObject ParticleObject;
    public GameObject LinkObject;
    public bool IsConcentration;
}
