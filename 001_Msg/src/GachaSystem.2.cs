using UnityEngine;

/// <summary>
/// State system keyed by GachaState.GachaStates; it adds no members of its own.
/// </summary>
public class GachaSystem : BaseStateSystem<GachaSystem, GachaState.GachaStates>


{
}
