/// <summary>
/// Builds one state per GachaStates member. Gacha reaches it through Instance.
/// </summary>
public class GachaSystem : BaseStateSystem<GachaSystem, GachaState.GachaStates>
{
    
}
