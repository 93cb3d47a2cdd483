/*
 * Picks who acts at the start of a player turn. On entry a coroutine waits half a second and runs
 * each living party slot's turn-start check. It then chooses the first living slot that still has
 * HP and is not skipping. Based on that choice it moves to the command state, to the enemy-action
 * command state, or to a card revival or defeat.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BattleSystemPlayerTurn : State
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
        yield return new WaitForSeconds(0.5f);

        CharacterPropertyBase.BattleProperty GoingToActionPerson = null;
        int GoingToActionPersonIndex = -1;

        // debugEnemyDefeat becomes true when a living slot is at zero HP or skips, and is reset
        // only when an actor is chosen; so with no actor it stays false only when no slot was
        // alive at all.
        bool debugEnemyDefeat = false;


        for (int i = 0; i < state_.host_.battleModal.BattleCharacterSlots.Count; i++)
        {
            if (state_.host_.battleModal.BattleCharacterSlots[i].IsAlive())
            {
                // The check runs on every living slot, not just the chosen one, each time this
                // coroutine runs.
                state_.host_.battleModal.BattleCharacterSlots[i].Property.DoTurnStartCheck(state_, state_.host_.battleModal.BattleCharacterSlots[i].Name.text);
                state_.host_.battleModal.BattleCharacterSlots[i].UpdateStatus();

                if (state_.host_.battleModal.BattleCharacterSlots[i].Property.GetBP().GetCurrentHp() == 0
                    || state_.host_.battleModal.BattleCharacterSlots[i].Property.SkipAction)
                {
                    debugEnemyDefeat = true;
                }
                else
                {
                    if (GoingToActionPerson == null)
                    {
                        debugEnemyDefeat = false;
                        GoingToActionPerson = state_.host_.battleModal.BattleCharacterSlots[i].Property;
                        GoingToActionPersonIndex = i;
                        state_.host_.TurnStartActionIndexDefault = i;
                    }
                }
            }
        }

        // No actor and no living slot means the whole party is down.
        if (GoingToActionPerson == null && !debugEnemyDefeat)
        {
            IkuseiCardList.CharacterCardPack cardPack = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag;
            // If the card bag holds card 20, one is spent: slot 0's battle stats are reset from
            // its property, its skill states are cleared, and the coroutine restarts to pick
            // again.
            if (cardPack.CheckCardInCardBag(20))
            {
                cardPack.UseCard(20);
                state_.host_.battleModal.BattleCharacterSlots[0].Property.GetBP().Set(
                    state_.host_.battleModal.BattleCharacterSlots[0].Property.property);
                state_.host_.battleModal.BattleCharacterSlots[0].Property.currentSkillStates = new List<CharacterPropertyBase.SkillState>();
                state_.host_.StartCoroutine(Action(state_));
                yield break;
            }
            else
            {
                state_.host_.battleModal.AddBattleMessage(DataConvertBase<CommonTextManager>.Instance.GetBattleMessage(("battle_end_lose")));
                state_.host_.battleModal.BattleResultData.IsBattleWin = false;
                state_.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemShowResult);
            }
        }
        else if (GoingToActionPerson == null && debugEnemyDefeat)
        {
            // Some slots are alive but none can act, so the enemies act and the flow goes to the
            // action-command state.
            state_.host_.GetEnemyActions();
            state_.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemActionCommand);
        }
        else
        {
            // The slot index is cast straight to PartyIndex, so slot order must match that enum.
            state_.host_.SetActionCharacter((DraIkuseiEnums.PartyIndex)GoingToActionPersonIndex, GoingToActionPerson);
            state_.host_.ActionIndex = GoingToActionPersonIndex;
            state_.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemGetCommand);
        }
    }
}
