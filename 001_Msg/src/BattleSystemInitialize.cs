/*
 * An entry state that moves straight on to the battle-start state as soon as PreUpdate runs; its
 * Update and PostUpdate only cast the setter.
 */
using UnityEngine;

public class BattleSystemInitialize : State
{
    public override void PreUpdate(StateSetter setter)
    {
        BattleSystemState state = (BattleSystemState)setter;
        state.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemBattleStart);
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
