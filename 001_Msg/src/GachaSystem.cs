using UnityEngine;

/// <summary>
/// State system keyed by GachaState.GachaStates; it adds no members of its own.
/// Builds one state per GachaStates member. Gacha reaches it through Instance.
/// </summary>
public class GachaSystem : BaseStateSystem<GachaSystem, GachaState.GachaStates>
{
    
}
