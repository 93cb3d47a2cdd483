/*
 * Sets up target selection for the pending action held in TempActionMessage. On the player's turn,
 * attacks and single-target skills show a selection area and the back button, then wait for a
 * pick. All-target and self skills call SetTarget directly and show no UI. PostUpdate hides both
 * selection areas when the state is left.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BattleSystemSelectTarget : State
{
    public override void PreUpdate(StateSetter setter)
    {
        BattleSystemState state_ = (BattleSystemState)setter;
        state_.host_.battleModal.UpdateOptionType();

        TurnSet turnSet = state_.host_.TempActionMessage.turnSet;

        // Only on the player's turn is a target picker shown here.
        if (turnSet == TurnSet.PLAYER)
        {
            switch (state_.host_.TempActionMessage.actionType)
            {
                case ActionType.ATTACK:

                    if (turnSet == TurnSet.PLAYER)
                    {
                        Debug.Log("Show Enemy");
                        state_.host_.battleModal.ControlEnemySelectArea(true);
                        BattleSystem.Instance.battleModal.BackToLastBtn.gameObject.SetActive(true);
                        return;
                    }
                    break;

                case ActionType.SKILL:

                    // For skills, the skill's own target kind picks the branch, but the
                    // single-target case then follows the message's targetGroup.
                    DraIkuseiEnums.SkillTarget target = state_.host_.TempActionMessage.skill.m_SkillTarget;
                    TargetGroup targetGroupSingle;
                    switch (target)
                    {
                        case DraIkuseiEnums.SkillTarget.SKILL_TARGET_ENEMY:
                        case DraIkuseiEnums.SkillTarget.SKILL_TARGET_FRIEND:
                            BattleSystem.Instance.battleModal.BackToLastBtn.gameObject.SetActive(true);
                            targetGroupSingle = state_.host_.TempActionMessage.targetGroup;

                            // A targetGroup other than ENEMY or ALLIES reaches the break and shows
                            // no selection area.
                            if (targetGroupSingle == TargetGroup.ENEMY)
                            {
                                Debug.Log("Show Enemy");
                                state_.host_.battleModal.ControlEnemySelectArea(true);
                                return;
                            }
                            else if (targetGroupSingle == TargetGroup.ALLIES)
                            {
                                Debug.Log("Show Character");
                                // Revive skills show only dead allies, so the pick is limited to
                                // fallen characters.
                                if(state_.host_.TempActionMessage.skill.m_BehaviorType
                                    == DraIkuseiEnums.SkillBehaviorType.SKILL_BEHAVIOR_REVIVE)
                                {
                                    state_.host_.battleModal.ControlCharacterSelectAreaDeadOnly();
                                    return;
                                }

                                state_.host_.battleModal.ControlCharacterSelectArea(true, false);
                                return;
                            }

                            break;

                        case DraIkuseiEnums.SkillTarget.SKILL_TARGET_ENEMY_ALL:
                        case DraIkuseiEnums.SkillTarget.SKILL_TARGET_FRIEND_ALL:
                            // The all-target cases also follow targetGroup, not which of the two
                            // all-target kinds was set.
                            TargetGroup targetGroup = state_.host_.TempActionMessage.targetGroup;

                            switch (targetGroup)
                            {
                                case TargetGroup.ALLIES:
                                    // Targets are the Position values of every living slot in the
                                    // group. For example, living slots at positions 0 and 2 give
                                    // the list [0, 2]. If none are alive, the list is empty.
                                    state_.host_.SetTarget(state_.host_.battleModal.BattleCharacterSlots.Where(item => item.IsAlive()).Select(item => (int)item.Position).ToList());
                                    break;
                                case TargetGroup.ENEMY:
                                    state_.host_.SetTarget(state_.host_.battleModal.BattleEnemySlots.Where(item => item.IsAlive()).Select(item => (int)item.Position).ToList());
                                    break;
                            }
                            break;

                        case DraIkuseiEnums.SkillTarget.SKILL_TARGET_SELF:
                            // Self-targeting uses the actor's own party index as the only target.
                            state_.host_.SetTarget(new List<int>() { (int)state_.host_.TempActionMessage.partyIndex });
                            break;
                    }
                    break;

            }
        }


    }

    public override void Update(StateSetter setter)
    {

    }

    /// <summary>
    /// Both areas are hidden whatever was shown, so leaving the state by any path clears the
    /// selection UI.
    /// </summary>
    public override void PostUpdate(StateSetter setter)
    {
        BattleSystemState state_ = (BattleSystemState)setter;
        state_.host_.battleModal.ControlCharacterSelectArea(false, false);
        state_.host_.battleModal.ControlEnemySelectArea(false);
    }

}
