using UnityEngine;

/// <summary>
/// Waits for the pending command; only player turns refresh the option menu.
/// </summary>
public class BattleSystemGetCommand : State
{
    public override void PreUpdate(StateSetter setter)
    {
        BattleSystemState state = (BattleSystemState)setter;
        
        if (state.host_.TempActionMessage.turnSet == TurnSet.PLAYER)
        {
            state.host_.battleModal.UpdateOptionType();
        }
    }


    public override void Update(StateSetter setter)
    {
        BattleSystemState state = (BattleSystemState)setter;
    }

    public override void PostUpdate(StateSetter setter)
    {
        BattleSystemState state = (BattleSystemState)setter;
    }
}
