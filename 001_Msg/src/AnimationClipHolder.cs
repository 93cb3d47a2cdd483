using UnityEngine;

/// <summary>
/// Keeps clip references on a component so they can be assigned in the inspector.
/// </summary>
public class AnimationClipHolder : MonoBehaviour
{
    // The clips to hold on to
    public AnimationClip[] Clips;
}
