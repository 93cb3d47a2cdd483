/// <summary>
/// Battle state system; its Awake builds one state per BattleSystemStates member.
/// </summary>
public class BattleSystemSystem : BaseStateSystem<BattleSystemSystem,BattleSystemState.BattleSystemStates>
{

}
