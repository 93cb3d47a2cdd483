/*
 * Moves the battle to its next enemy wave on entry. A coroutine loads that wave's enemies into the
 * slots, waits one second, and then goes to the turn-change state.
 */
using System.Collections;
using System.Linq;
using UnityEngine;

public class BattleSystemWaveChange : State
{
    public override void PreUpdate(StateSetter setter)
    {
        BattleSystemState state_ = (BattleSystemState)setter;

        state_.host_.StartCoroutine(Action(state_));
    }

    public override void Update(StateSetter setter)
    {

    }

    public override void PostUpdate(StateSetter setter)
    {
        BattleSystemState state_ = (BattleSystemState)setter;
    }

    IEnumerator Action(BattleSystemState state_)
    {
        // The index is raised before it is used, so from wave 0 this loads wave 1.
        // BattleWaveEnemyDatas must hold that key, or the lookup throws.
        state_.host_.battleModal.waveIndex++;
        int index = state_.host_.battleModal.waveIndex;
        // Reaching wave 3 switches the BGM.
        if (index == 3)
        {
            AudioSystem.SwitchBgm("V3_BGM_080", true);
        }
        state_.host_.battleModal.BattleData.EnemyDatas = state_.host_.battleModal.BattleData.BattleWaveEnemyDatas[index];
        state_.host_.battleModal.SetEnemySlot(state_.host_.battleModal.BattleData.EnemyDatas.Select(item => item.GetBattleUiData(false)).ToList());
        
        yield return new WaitForSeconds(1f);

        state_.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemTurnChanage);

    }

}
