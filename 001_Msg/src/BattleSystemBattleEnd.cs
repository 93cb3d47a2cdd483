/*
 * A state with no behaviour: each of its three update hooks only casts the setter to
 * BattleSystemState and does nothing else.
 */
using UnityEngine;

public class BattleSystemBattleEnd : State
{
    public override void PreUpdate(StateSetter setter)
    {
        BattleSystemState state = (BattleSystemState)setter;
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
