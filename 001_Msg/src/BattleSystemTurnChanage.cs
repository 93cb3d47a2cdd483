/// <summary>
/// Entering this state calls the host's NewTurn and then moves straight to the player-turn state;
/// Update and PostUpdate do nothing.
/// </summary>
public class BattleSystemTurnChanage : State
{
    public override void PreUpdate(StateSetter setter)
    {
        BattleSystemState state_ = (BattleSystemState)setter;

        state_.host_.NewTurn();
        state_.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemPlayerTurn);
    }

    public override void Update(StateSetter setter)
    {

    }

    public override void PostUpdate(StateSetter setter)
    {
        BattleSystemState state_ = (BattleSystemState)setter;

    }
}
