/*
 * Holds the battle-start state for about one second, timed from the Time.time stamp taken in
 * PreUpdate. It then moves to the result screen when the battle modal's GetDebugWin flag is set,
 * or to the player's turn otherwise.
 */
using UnityEngine;

public class BattleSystemBattleStart : State
{
    private float timer;

    float waitTime = 1.0f;

    public override void PreUpdate(StateSetter setter)
    {
        BattleSystemState state = (BattleSystemState)setter;

        timer = Time.time;
    }


    public override void Update(StateSetter setter)
    {
        BattleSystemState state = (BattleSystemState)setter;

        if (Time.time - timer >= waitTime)
        {
            timer = Time.time;

            if (state.host_.battleModal.GetDebugWin)
            {
                state.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemShowResult);
            }
            else
            {
                state.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemPlayerTurn);
            }
        }
    }

    public override void PostUpdate(StateSetter setter)
    {
        BattleSystemState state = (BattleSystemState)setter;
    }
}
