using UnityEngine;

/// <summary>
/// Waits for the pending command; only player turns refresh the option menu (auto play picks it).
/// </summary>
public class BattleSystemGetCommand : State
{
    public override void PreUpdate(StateSetter setter)
    {
        BattleSystemState state = (BattleSystemState)setter;
        
        if (state.host_.TempActionMessage.turnSet == TurnSet.PLAYER)
        {
            state.host_.battleModal.UpdateOptionType();
            // In auto play each member's command is chosen without input.
            if (state.host_.AutoPlayState == BattleAutoPlay.AUTOPLAYING)
            {
                state.host_.PlayerAutoPlay();
            }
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
