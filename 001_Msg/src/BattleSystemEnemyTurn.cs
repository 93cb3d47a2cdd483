/*
 * Runs the start of the enemy turn as a coroutine, started from PreUpdate after the option menu is
 * refreshed. After a half-second pause, it runs turn-start checks on each living enemy slot. The
 * first slot left with HP above zero and not skipping its action becomes the acting enemy. If no
 * actor is found, isAllEnemyDie tells apart no living slot at all (false), which leads to a wave
 * change or a win, from living slots that are all at zero HP or skipping (true), which leads to
 * the next turn. Otherwise it starts the host's ActionStepNext coroutine and moves to command
 * gathering.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BattleSystemEnemyTurn : State
{
    public override void PreUpdate(StateSetter setter)
    {
        BattleSystemState state = (BattleSystemState)setter;

        state.host_.battleModal.UpdateOptionType();

        state.host_.StartCoroutine(Action(state));
    }


    public override void Update(StateSetter setter)
    {
        BattleSystemState state = (BattleSystemState)setter;
    }

    public override void PostUpdate(StateSetter setter)
    {
        BattleSystemState state = (BattleSystemState)setter;
    }

    private IEnumerator Action(BattleSystemState state_)
    {
        yield return new WaitForSeconds(0.5f);

        CharacterPropertyBase.BattleProperty actionCharaProperty = null;

        bool isAllEnemyDie = false;
        //ターン開始時のチェック
        for (int i = 0; i < state_.host_.battleModal.BattleEnemySlots.Count; i++)
        {
            if (state_.host_.battleModal.BattleEnemySlots[i].IsAlive())
            {
                // Turn-start effects are applied and shown before the slot is judged, so an enemy
                // felled or stopped by them cannot be picked.
                state_.host_.battleModal.BattleEnemySlots[i].Property.DoTurnStartCheck(state_, state_.host_.battleModal.BattleEnemySlots[i].Name.text);
                state_.host_.battleModal.BattleEnemySlots[i].UpdateStatus();

                if (state_.host_.battleModal.BattleEnemySlots[i].Property.GetBP().GetCurrentHp() == 0 || state_.host_.battleModal.BattleEnemySlots[i].Property.SkipAction)
                {
                    // This flag is overwritten by later slots and reset only when the first actor
                    // is chosen, so it matters only when no actor is found.
                    isAllEnemyDie = true;
                }
                else if (actionCharaProperty == null)
                {
                    isAllEnemyDie = false;
                    actionCharaProperty = state_.host_.battleModal.BattleEnemySlots[i].Property;

                    // ActionIndex is stored as one less than the chosen slot's index, before
                    // ActionStepNext runs.
                    state_.host_.ActionIndex = i - 1;
                }
            }
        }

        if (actionCharaProperty == null && !isAllEnemyDie)
        {
            if (state_.host_.battleModal.BattleData.BattleWaveEnemyDatas.ContainsKey(state_.host_.battleModal.waveIndex + 1))
            {
                state_.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemWaveChange);
            }
            else
            {
                state_.host_.battleModal.BattleResultData.IsBattleWin = true;
                state_.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemShowResult);
            }
        }
        else if (actionCharaProperty == null && isAllEnemyDie)
        {
            state_.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemTurnChanage);
        }
        else
        {
            state_.host_.StartCoroutine(state_.host_.ActionStepNext());
            state_.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemGetCommand);
        }
    }
}
