/// <summary>
/// Pass-through state: entering it changes at once to the turn-change state, which starts a new
/// turn and then the player turn.
/// </summary>
public class BattleSystemWaitAnyAction : State
{
    public override void PreUpdate(StateSetter setter)
    {
        BattleSystemState state_ = (BattleSystemState)setter;
        state_.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemTurnChanage);
    }

    public override void Update(StateSetter setter)
    {
    }

    public override void PostUpdate(StateSetter setter)
    {
        BattleSystemState state_ = (BattleSystemState)setter;

    }
}
