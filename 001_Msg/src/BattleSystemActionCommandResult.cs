/*
 * Plays out one resolved turn of battle as a coroutine. It repeatedly picks the next actor from
 * the host's pending TurnActionMessage entries, runs that actor's attack, skill or kakusei action,
 * and narrates each calculated result with messages, sounds, effects and status updates. Actor
 * order favours certain support skill behaviours in three fixed tiers and otherwise falls back to
 * agility. Once no pending entries remain, it runs turn-end checks on living enemy and party
 * slots, then switches the state machine to a wave change, the result screen or the next turn.
 * PreUpdate only starts the coroutine, and Update and PostUpdate do no work.
 */
using DraIkuseiEnums;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BattleSystemActionCommandResult : State
{
    public override void PreUpdate(StateSetter setter)
    {
        BattleSystemState state = (BattleSystemState)setter;
        Debug.Log("State Start");
        // The sequence needs timed waits between messages, so it runs as a coroutine on the host
        // MonoBehaviour rather than inside Update.
        state.host_.StartCoroutine(ShowBattleAction(state));
    }

    public override void Update(StateSetter setter)
    {
        BattleSystemState state = (BattleSystemState)setter;
    }

    public override void PostUpdate(StateSetter setter)
    {
        BattleSystemState state = (BattleSystemState)setter;
    }

    private IEnumerator ShowBattleAction(BattleSystemState state_)
    {
        // messageIndex is only logged and stays 0 on every pass.
        int messageIndex = 0;

        // Each pass rebuilds the order from scratch and acts only for the first name in it, so the
        // loop ends only once TurnActionMessage is empty.
        while(state_.host_.TurnActionMessage.Count > 0)
        {
            var actionQueue = new List<string>();
            var temp_TargetDic = new Dictionary<int, List<string>>();
            var actionGroupDic = new Dictionary<int, List<string>>();
            // The three tiers are filled in priority order: 0 for MIGAWARI, 1 for CHOBOUGYO or
            // ELEMENTAL_GUARD, 2 for SIPPUKEN. NETSUITAME and other behaviours join no tier.
            actionGroupDic.Add(0, new List<string>());
            actionGroupDic.Add(1, new List<string>());
            actionGroupDic.Add(2, new List<string>());

            foreach(var charaKey in state_.host_.TurnActionMessage.Keys)
            {
                if(state_.host_.TurnActionMessage[charaKey].actionType == ActionType.SKILL)
                {
                    Debug.Log(charaKey);
                    switch (state_.host_.TurnActionMessage[charaKey].skill.m_BehaviorType)
                    {
                        case SkillBehaviorType.SKILL_BEHAVIOR_NETSUITAME:
                            break;
                        case SkillBehaviorType.SKILL_BEHAVIOR_MIGAWARI:
                            actionGroupDic[0].Add(charaKey);
                            break;
                        case SkillBehaviorType.SKILL_BEHAVIOR_CHOBOUGYO:
                        case SkillBehaviorType.SKILL_BEHAVIOR_ELEMENTAL_GUARD:
                            actionGroupDic[1].Add(charaKey);
                            break;
                        case SkillBehaviorType.SKILL_BEHAVIOR_SIPPUKEN:
                            actionGroupDic[2].Add(charaKey);
                            break;
                        default :
                            break;
                    }
                }
            }
            
            // Agility order is used only when no pending skill falls into a tier. If any tier has
            // an entry, the queue is built from the tiers alone.
            if (actionGroupDic.Values.Sum(l => l.Count) == 0)
            {
                foreach (var chara in state_.host_.TurnAllActionCharacter.Values)
                {
                    int agility = chara.Property.GetBP().GetAgi();
                    string charaName = chara.GetBattleName();
                    CharacterPropertyBase.CharacterBaseProperty temp_StatusEffect = chara.Property.GetCurrentSkillEffect_Status();
                    // Effective agility is base agility plus the current status effect's agility,
                    // clamped at zero. For example, base 12 with an effect of -15 gives -3, which
                    // becomes 0.
                    agility += temp_StatusEffect.GetAgi();

                    if(agility < 0)
                    {
                        agility = 0;
                    }

                    // Characters with equal effective agility share one bucket, so ties are broken
                    // by the random draw below.
                    if (!temp_TargetDic.ContainsKey(agility))
                    {
                        temp_TargetDic.Add(agility, new List<string> { charaName });
                    }
                    else
                    {
                        temp_TargetDic[agility].Add(charaName);
                    }
                }

            

                var orderAgi = new List<int>();

                foreach (var agiKey in temp_TargetDic.Keys)
                {
                    orderAgi.Add(agiKey);
                }

                // Negating CompareTo sorts descending, so keys 30, 12, 25 become 30, 25, 12 and
                // the fastest bucket is read first.
                orderAgi.Sort((a, b) => -a.CompareTo(b));

                for (int i = 0; i < orderAgi.Count; i++)
                {
                    for (int j = 0; j < temp_TargetDic[orderAgi[i]].Count; j++)
                    {
                        // Each pass picks a random remaining name from the current agility bucket,
                        // appends it to the queue and removes it from the bucket.
                        int randomIndex = Random.Range(0, temp_TargetDic[orderAgi[i]].Count);

                        actionQueue.Add(temp_TargetDic[orderAgi[i]][randomIndex]);
                        temp_TargetDic[orderAgi[i]].RemoveAt(randomIndex);
                    }
                }
            }
            else
            {
                // Tiers are visited 0, 1, 2, so a MIGAWARI user is always queued ahead of guard
                // and SIPPUKEN users. Within a tier, names are drawn at random as in the agility
                // path.
                for(int i = 0; i < 3; i++)
                {
                    if(actionGroupDic[i].Count > 0)
                    {
                        for(int j = 0; j < actionGroupDic[i].Count; j++)
                        {
                            int randomIndex = Random.Range(0, actionGroupDic[i].Count);

                            actionQueue.Add(actionGroupDic[i][randomIndex]);
                            actionGroupDic[i].RemoveAt(randomIndex);
                        }
                    }
                }
            }


            Debug.Log("TrunActionMessage => " + messageIndex);
            Debug.Log("TurnActuibMessageCount:" + state_.host_.TurnActionMessage.Count);

            // First() throws InvalidOperationException if the queue is empty. The name is then
            // used as a key into TurnActionMessage.
            string currentActionChara = actionQueue.First();
            var resultList = new List<CharacterPropertyBase.BattleSkillCalculateResult>();
            BattleMessage currentBattleMessage = state_.host_.TurnActionMessage[currentActionChara];

            Debug.Log("Action Character Name :" + currentBattleMessage.ActionCharacterName);

            if (currentBattleMessage.currentCharacterProperty.BattleSlot.CharacterGroup == TurnSet.ENEMY)
            {
                // The message is passed by ref so the enemy's choice can replace it before its
                // actionType is read below.
                state_.host_.EnemyAttackAction(ref currentBattleMessage);
            }

            switch (currentBattleMessage.actionType)
            {
                case ActionType.ATTACK:
                    resultList = currentBattleMessage.DoNormalAttackAction();
                    break;
                case ActionType.SKILL:
                    resultList = currentBattleMessage.DoSkillAction();
                    break;
                case ActionType.KAKUSEI:
                    resultList = currentBattleMessage.DoKakuseiAction();
                    break;
            }

            // The actor's name comes from its party index within the side that owns the turn:
            // party slots for PLAYER, enemy slots otherwise.
            TargetGroup actionGroup = currentBattleMessage.turnSet == TurnSet.PLAYER ? TargetGroup.ALLIES : TargetGroup.ENEMY;
            string attackerName = GetTargetName(state_, actionGroup, (int)currentBattleMessage.partyIndex);

            // The opening announcement is shown only when the action produced at least one result.
            // Non-skill actions, including kakusei, use the "attack_normal" text.
            if (resultList.Count > 0)
            {
                switch (currentBattleMessage.actionType)
                {
                    case ActionType.SKILL:
                        var battleMessageKey = "attack_skill";
                        // Support behaviours and skills of the VARIETY inclination are announced
                        // as "use_skill". All other skills keep "attack_skill".
                        switch (currentBattleMessage.skill.m_BehaviorType)
                        {
                            case SkillBehaviorType.SKILL_BEHAVIOR_NETSUITAME:
                            case SkillBehaviorType.SKILL_BEHAVIOR_MIGAWARI:
                            case SkillBehaviorType.SKILL_BEHAVIOR_CHOBOUGYO:
                            case SkillBehaviorType.SKILL_BEHAVIOR_ELEMENTAL_GUARD:
                            case SkillBehaviorType.SKILL_BEHAVIOR_SIPPUKEN:
                                battleMessageKey = "use_skill";
                                break;
                            default:
                                if(currentBattleMessage.skill.m_SystemType == SkillInclination.SKILL_INCLINATION_VARIETY)
                                {
                                    battleMessageKey = "use_skill";
                                }
                                break;
                        }

                        state_.host_.battleModal.AddBattleMessage(
                            CommonTextManager.Instance.GetBattleMessage(battleMessageKey).
                                Replace("${attacker}", attackerName).
                                Replace("${skill}", currentBattleMessage.skill.m_skillName));
                        break;
                    default:
                        state_.host_.battleModal.AddBattleMessage(
                            CommonTextManager.Instance.GetBattleMessage("attack_normal").
                                Replace("${attacker}", attackerName));
                        break;

                }
            }
            yield return new WaitForSeconds(0.25f);

            //ターゲットが自分のみだった時にエフェクトの出力先が自分になるのか、敵全体になるのか
            bool isAOESkill = false;
            bool allowShowSkillEffect = true;
            if(currentBattleMessage.actionType == ActionType.SKILL)
            {
                // A skill counts as area-of-effect when its target enum name contains "ALL". This
                // decides both where the effect spawns and whether it repeats per target.
                isAOESkill = currentBattleMessage.skill.m_SkillTarget.ToString().Contains("ALL");
            }

            int targetIndexCounter = 0;

            // Results are consumed from the front, one per iteration, with RemoveAt(0) at the end
            // of the body.
            while (resultList.Count > 0)
            {
                //効果を与えるターゲットのインデックス
                int targetIndex = currentBattleMessage.targets[targetIndexCounter];
                //行動者のパーティー内の順番
                int hostPartyIndex = (int)currentBattleMessage.partyIndex;
                ActionType hostActionType = (currentBattleMessage.actionType);
                //ターゲットしているのが味方か敵か
                TargetGroup currentTargetGroup = currentBattleMessage.targetGroup;

                var result = resultList[0];

                //行動者が覚醒中
                if (result.HostNewProperty.isKakusei)
                {
                    // The kakusei flag is consumed here: it is cleared on the host's new property,
                    // and this result is narrated as a KAKUSEI action.
                    result.HostNewProperty.isKakusei = false;
                    hostActionType = ActionType.KAKUSEI;
                }

                string targetName = result.TargetNewProperty.BattleSlot.GetCharacterName();

                if (result.AttackResult)
                {
                    // The damage shown is the sum of normal, magic and critical parts. For
                    // example, 40 + 0 + 20 is shown as 60.
                    int damage = result.CalculateResult.NormalDamage + result.CalculateResult.MagicDamage + result.CalculateResult.CriticalDamage;
                    string damageParseString = damage.ToString();
                    string battleMessage = "";

                    switch (hostActionType)
                    {
                        case ActionType.ATTACK:
                            battleMessage = CommonTextManager.Instance.GetBattleMessage("damage").
                                Replace("${target}", targetName).
                                Replace("${damage}", damageParseString);

                            string attackEffectName = "effect_001";

                            // A critical hit posts its own message first and swaps in the critical
                            // sound and effect_003. Otherwise, a party member with an equipped
                            // weapon (ID not -1) uses that weapon's battle effect instead of
                            // effect_001.
                            if (result.isCriticalDamage)
                            {
                                string damageBattleMessage = CommonTextManager.Instance.GetBattleMessage("critical_attack");

                                AudioSystem.PlaySe("V3_SE_217");
                                attackEffectName = "effect_003";

                                state_.host_.battleModal.AddBattleMessage(damageBattleMessage);
                            }
                            else
                            {
                                AudioSystem.PlaySe("V3_SE_216");

                                if (actionGroup == TargetGroup.ALLIES)
                                {
                                    BattleCharacterSlot partyBattleData = state_.host_.battleModal.BattleCharacterSlots[hostPartyIndex];

                                    if (partyBattleData.Data.EquipmentInfo.Weapon.m_ID != -1)
                                    {
                                        attackEffectName = partyBattleData.Data.EquipmentInfo.Weapon.BattleEffect.Trim();
                                    }
                                }
                            }

                            result.TargetNewProperty.BattleSlot.DoDamageAnimation();
                            ShowEffectByTargetGroupAndIndex(state_, attackEffectName, currentTargetGroup, targetIndex);
                            break;
                        case ActionType.SKILL:
                            //効果音
                            if (currentBattleMessage.skill.Se_Name.Length > 1) {
                                AudioSystem.PlaySe(currentBattleMessage.skill.Se_Name.Trim());
                            }

                            ///反射を持っているか
                            //魔法ダメージだったか状態異常の付与のスキルだった時
                            if ( result.CalculateResult.MagicDamage > 0 ||
                                (currentBattleMessage.skill.m_Attribute == SkillAttribute.SKILL_ATTRIBUTE_BAD_STATUS)
                                )
                            {
                                if (result.TargetNewProperty.currentSkillStates.Where(item => item.Mahohansya && item.EffectTime > 0).Count() > 0)
                                {
                                    state_.host_.battleModal.AddBattleMessage(CommonTextManager.Instance.GetBattleMessage("battle_hansha").Replace("${skill}", currentBattleMessage.skill.m_skillName));
                                    result.HostNewProperty.BattleSlot.DoDamageAnimation();
                                }
                                else
                                {
                                    result.TargetNewProperty.BattleSlot.DoDamageAnimation();
                                }
                            }

                            // When damage is dealt, the damage text becomes the main message. The
                            // drain and summon handling below runs only when no damage was dealt.
                            if (damage > 0)
                            {
                                battleMessage = CommonTextManager.Instance.GetBattleMessage("damage").
                                   Replace("${target}", targetName).
                                   Replace("${damage}", damageParseString);

                                result.TargetNewProperty.BattleSlot.DoDamageAnimation();
                            }
                            else
                            {
                                // A negative MpRecover is shown as a drain, with the negative
                                // number filled in as it stands.
                                if(result.CalculateResult.MpRecover < 0)
                                {
                                    battleMessage = CommonTextManager.Instance.GetBattleMessage("drain_concentration").
                                        Replace("${target}", targetName).Replace("${cp}", result.CalculateResult.MpRecover.ToString());
                                }

                                // Skills whose ID name contains TARIKIHONGAN fill fallen enemy
                                // slots with monsters from the caster's summon list.
                                if (currentBattleMessage.skill.m_SkillID.ToString().Contains("TARIKIHONGAN"))
                                {
                                    //倒れている敵の枠にモンスターを召喚する
                                    Debug.Log(result.HostNewProperty.BattleSlot.EnemyData.id);

                                    var hostEnemyData = GetEnemyBattleData(result.HostNewProperty.BattleSlot.EnemyData.id);
                                    List<EnemyTable.SummonList> summonLists = DataConvertBase<EnemyDataManager>.Instance.GetSummonListsByIds(hostEnemyData.summonIds);

                                    List<int> randomPickList = new List<int>();
                                    // The skill's m_Value_1 is truncated to an int and caps how
                                    // many slots are filled.
                                    int summonCounter = (int) currentBattleMessage.skill.m_Value_1;

                                    if (summonLists.Count > 0)
                                    {
                                        foreach (var summon in summonLists)
                                        {
                                            Debug.Log("PICK SUMMONINFO = " +summon.InGame_MonsterId+"|"+ summon.OutGame_MonsterId);

                                            if (summon.InGame_MonsterId != -1)
                                            {
                                                // Each summon entry is weighted by adding its ID
                                                // probability * 10 times, truncated. A probability
                                                // of 0.35 adds 3 copies, and below 0.1 adds none.
                                                // Both the in-game and out-game IDs are added when
                                                // not -1.
                                                for (int i = 0; i < (int)(summon.probability * 10); i++)
                                                {
                                                    randomPickList.Add(summon.InGame_MonsterId);
                                                }
                                            }

                                            if (summon.OutGame_MonsterId != -1)
                                            {
                                                for (int i = 0; i < (int)(summon.probability * 10); i++)
                                                {
                                                    randomPickList.Add(summon.OutGame_MonsterId);
                                                }
                                            }
                                        }

                                        // Enemy slots are scanned in order, and only dead slots
                                        // receive a summon. Each summon waits half a second so its
                                        // message and animation are seen.
                                        for (int i = 0; i < state_.host_.battleModal.BattleEnemySlots.Count; i++)
                                        {
                                            if (!state_.host_.battleModal.BattleEnemySlots[i].IsAlive())
                                            {
                                                if (summonCounter <= 0 || randomPickList.Count == 0) break;

                                                // An empty pick list ends summoning before an index
                                                // is drawn.
                                                var randomIndex = Random.Range(0, randomPickList.Count);
                                                var newEnemyBattleUiData = GetEnemyBattleData(randomPickList[randomIndex]).GetBattleUiData();

                                                state_.host_.battleModal.AddBattleMessage(CommonTextManager.Instance.GetBattleMessage("monster_appear").Replace("${monster}", newEnemyBattleUiData.Name));
                                                state_.host_.battleModal.ReplaceNewEnemy(newEnemyBattleUiData, i);
                                                state_.host_.battleModal.BattleEnemySlots[i].DoDamageAnimation();

                                                yield return new WaitForSeconds(0.5f);

                                                summonCounter--;
                                            }
                                        }
                                    }
                                }
                            }

                            if (currentBattleMessage.skill.m_BehaviorType == SkillBehaviorType.SKILL_BEHAVIOR_MOROHA_ATK){
                                result.HostNewProperty.BattleSlot.DoDamageAnimation();
                            }

                            // This assignment comes after the damage and drain texts, so when
                            // HpRecover is positive the heal message replaces them.
                            if (result.CalculateResult.HpRecover > 0)
                                battleMessage = CommonTextManager.Instance.GetBattleMessage("heal").
                                    Replace("${target}", targetName).
                                    Replace("${heal}",  result.CalculateResult.HpRecover.ToString());

                            Debug.Log("Effect=>" + currentBattleMessage.skill.Effect_Name);

                            // For area skills the effect spawns once, at the group's shared
                            // position, and is then switched off for the remaining results.
                            // Recovery skills switch it back on, so their effect shows on each
                            // target.
                            if (allowShowSkillEffect)
                            {
                                ShowEffectByTargetGroupAndIndex(
                                    state_,
                                    currentBattleMessage.skill.Effect_Name.Trim(),
                                    currentTargetGroup,
                                    targetIndex,
                                    isAOESkill
                                );
                            }

                            if (isAOESkill & allowShowSkillEffect)
                            {
                                allowShowSkillEffect = false;

                                //全体スキルでかつ回復スキルの時は対象ごとにエフェクトを表示する
                                switch (currentBattleMessage.skill.m_BehaviorType)
                                {
                                    case SkillBehaviorType.SKILL_BEHAVIOR_RECOVERY:
                                        allowShowSkillEffect = true;
                                        break;
                                    default:
                                        break;
                                }
                            }

                            // The MOROHA self-damage message is added here, so it appears before
                            // this result's main message, which is added after the switch.
                            if(currentBattleMessage.skill.m_BehaviorType == SkillBehaviorType.SKILL_BEHAVIOR_MOROHA_ATK)
                            {
                                state_.host_.battleModal.AddBattleMessage(CommonTextManager.Instance.GetBattleMessage("morohazashi_damage"));
                            }

                            break;
                        case ActionType.KAKUSEI:
                            battleMessage = CommonTextManager.Instance.GetBattleMessage("kakusei");

                            AudioSystem.PlaySe("V3_SE_227");
                            // The kakusei effect always spawns at enemy slot index 1, whatever was
                            // targeted.
                            ShowEffectByTargetGroupAndIndex(state_, "effect_038", TargetGroup.ENEMY, 1);
                            break;
                    }

                    // battleMessage is still an empty string when no branch above set it, and it
                    // is passed on as it is.
                    state_.host_.battleModal.AddBattleMessage(battleMessage);


                    // Resistance feedback applies only to damaging skills that hit an enemy with a
                    // resistance entry for the skill's attribute. A multiplier above 1 shows the
                    // weakness text, below 1 shows the resisted text, and exactly 1 shows neither.
                    if (damage > 0 && currentBattleMessage.actionType == ActionType.SKILL)
                    {
                        if (result.TargetNewProperty.BattleSlot.CharacterGroup == TurnSet.ENEMY)
                        {
                            var enemyData = DataConvertBase<EnemyDataManager>.Instance.GetEnemyByAnyID(result.TargetNewProperty.BattleSlot.EnemyData.id);

                            if (enemyData != null)
                            {
                                if (enemyData.m_Attribute_Resistance.ContainsKey(currentBattleMessage.skill.m_Attribute))
                                {
                                    yield return new WaitForSeconds(0.5f);

                                    if (enemyData.m_Attribute_Resistance[currentBattleMessage.skill.m_Attribute] > 1f)
                                    {
                                        //「弱点だ！」
                                        state_.host_.battleModal.AddBattleMessage(CommonTextManager.Instance.GetBattleMessage("battle_batugun"));
                                    }

                                    if (enemyData.m_Attribute_Resistance[currentBattleMessage.skill.m_Attribute] < 1f)
                                    {
                                        //「効いていない」
                                        state_.host_.battleModal.AddBattleMessage(CommonTextManager.Instance.GetBattleMessage("battle_imaichi"));
                                    }
                                }
                            }
                        }


                    }
                }
                else
                {
                    // A missed result posts a failure text for attacks, bad-status skills and
                    // instant-kill skills, while the failure sound plays for every miss.
                    switch (hostActionType)
                    {
                        case ActionType.ATTACK:
                            state_.host_.battleModal.AddBattleMessage(
                                CommonTextManager.Instance.GetBattleMessage("attack_failed"));
                            break;
                        case ActionType.SKILL:
                            if (currentBattleMessage.skill.m_Attribute == SkillAttribute.SKILL_ATTRIBUTE_BAD_STATUS)
                            {

                                // A target holding a BadStateGard state gets the resisted text.
                                // Otherwise the plain failure text is shown.
                                if (result.TargetNewProperty.currentSkillStates.Where(item => item.BadStateGard).Count() > 0)
                                {
                                    state_.host_.battleModal.AddBattleMessage(
                                    CommonTextManager.Instance.GetBattleMessage("badstatus_resst").
                                        Replace("${attacker}", targetName));
                                }
                                else
                                {
                                    state_.host_.battleModal.AddBattleMessage(
                                    CommonTextManager.Instance.GetBattleMessage("badstatus_failed").
                                        Replace("${target}", targetName));
                                }
                            }
                            else if(currentBattleMessage.skill.m_BehaviorType == SkillBehaviorType.SKILL_BEHAVIOR_INSTANT_KILL)
                            {
                                state_.host_.battleModal.AddBattleMessage(
                                CommonTextManager.Instance.GetBattleMessage("instant_kill_failed"));
                            }

                            break;
                    }
                    AudioSystem.PlaySe("V3_SE_201");
                }

                // On player turns, an entry is recorded with UsamiManager's recorder whenever the
                // acting slot's property reports isOnDamage.
                if (currentBattleMessage.turnSet == TurnSet.PLAYER)
                {
                    if (result.HostNewProperty.BattleSlot.Property.isOnDamage)
                    {
                        UsamiManager.Instance.ikuseiUsamiRecoder.AddUsamiRecode(19, 1);
                    }
                }

                // The actor's status is applied before the target's, so an actor felled by its own
                // action (for example, reflection or MOROHA) is dropped from the pending actions.
                result.HostNewProperty.BattleSlot.UpdateStatus(result.HostNewProperty);

                //呪文で倒れていたら行動これ以上行動できないようにする
                if (!result.HostNewProperty.BattleSlot.IsAlive())
                {
                    state_.host_.RemoveActionCharacter(currentBattleMessage.ActionCharacterName);
                }

                bool isAlive = true;
                string deathMessageBy = "";

                // The skip check runs after the target's new status is applied, so the alive and
                // SkipAction values read next reflect this result.
                result.TargetNewProperty.BattleSlot.UpdateStatus(result.TargetNewProperty);
                result.TargetNewProperty.BattleSlot.Property.CheckIsNeedSkipAction(state_, targetName);
                isAlive = result.TargetNewProperty.BattleSlot.IsAlive();

                // The death message follows the action's target group rather than the slot itself.
                // With the ALL group, no key is set and no message is shown.
                switch (currentBattleMessage.targetGroup)
                {
                    //敵をターゲットにして倒したメッセージ
                    case TargetGroup.ENEMY:
                        if (!isAlive)
                        {
                            deathMessageBy = "beat_monster";
                        }
                        break;
                    //味方をターゲットにして倒したメッセージ
                    case TargetGroup.ALLIES:
                        if (!isAlive)
                        {
                            deathMessageBy = "party_death";
                        }
                        break;
                }

                // A target that has fallen, or that now skips its action, is removed from the
                // pending actions for the rest of this turn.
                if (!isAlive || result.TargetNewProperty.BattleSlot.Property.SkipAction)
                {
                    //倒れているか行動をとばす状態異常の場合は撃破メッセージ表示
                    if (!isAlive && deathMessageBy.Length > 0)
                    {
                        // With the drop roll below, a rate of 30 succeeds on 29 of the 100
                        // possible rolls.
                        state_.host_.battleModal.AddBattleMessage(CommonTextManager.Instance.GetBattleMessage(deathMessageBy).Replace("${target}", targetName));
                        // A beaten monster rolls its element drops (1 to 100 below the rate) for the result.
                        if (deathMessageBy == "beat_monster")
                            foreach (var drop in GetEnemyBattleData(result.TargetNewProperty.BattleSlot.EnemyData.id).ElementFallenRateDictionary)
                                if (Random.Range(1, 101) < drop.Value) state_.host_.battleModal.BattleData.GotElements.Add(drop.Key);
                    }
                    state_.host_.RemoveActionCharacter(result.TargetNewProperty.BattleSlot.GetBattleName());
                }

                if (targetIndexCounter + 1 < currentBattleMessage.targets.Count)
                {
                    targetIndexCounter++;
                }

                // Each result is given half a second on screen before it is dropped from the front
                // of the list.
                yield return new WaitForSeconds(0.5f);
                resultList.RemoveAt(0);
            }

            yield return new WaitForSeconds(1.0f);

            // After all results, a one-second pause separates actors before the current one is
            // removed from the pending actions.
            state_.host_.RemoveActionCharacter(currentActionChara);
        }

        //ターン終了時のチェック。
        bool isAllEnemyDead = true;
        int i_ = 0;

        while (i_ < state_.host_.battleModal.BattleEnemySlots.Count)
        {
            if (state_.host_.battleModal.BattleEnemySlots[i_].IsAlive())
            {
                // Turn-end effects can fell an enemy here, and a half-second pause follows each
                // such fall.
                state_.host_.battleModal.BattleEnemySlots[i_].Property.DoTurnEndCheck(
                    state_,
                    state_.host_.battleModal.BattleEnemySlots[i_].Name.text,
                    state_.host_.battleModal.BattleEnemySlots[i_]
                    );
                state_.host_.battleModal.BattleEnemySlots[i_].UpdateStatus();

                if (state_.host_.battleModal.BattleEnemySlots[i_].IsAlive())
                {
                    isAllEnemyDead = false;
                }
                else
                {
                    yield return new WaitForSeconds(0.5f);
                }
            }
            i_++;
        }

        // Party members get the same turn-end check and status refresh, without any pause.
        for (int i = 0; i < state_.host_.battleModal.BattleCharacterSlots.Count; i++)
        {
            if (state_.host_.battleModal.BattleCharacterSlots[i].IsAlive())
            {
                state_.host_.battleModal.BattleCharacterSlots[i].Property.DoTurnEndCheck(
                    state_,
                    state_.host_.battleModal.BattleCharacterSlots[i].Name.text,
                    state_.host_.battleModal.BattleCharacterSlots[i]);
                state_.host_.battleModal.BattleCharacterSlots[i].UpdateStatus();
            }
        }

        //すべての敵が倒れている時
        if (isAllEnemyDead)
        {
            // With every enemy down, the battle moves to the next wave if data exists for
            // waveIndex + 1. Otherwise it posts the win message, marks the result as a win and
            // shows the result screen.
            if (state_.host_.battleModal.BattleData.BattleWaveEnemyDatas.ContainsKey(state_.host_.battleModal.waveIndex + 1))
            {
                state_.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemWaveChange);
            }
            else
            {
                state_.host_.battleModal.AddBattleMessage(CommonTextManager.Instance.GetBattleMessage("battle_end_win"));
                state_.host_.battleModal.BattleResultData.IsBattleWin = true;
                state_.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemShowResult);
            }
        }
        else
        {
            state_.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemTurnChanage);
        }
    }

    void ShowEffectByTargetGroupAndIndex(BattleSystemState state_, string effectName, TargetGroup targetGroup, int targetIndex, bool isAoe = false)
    {
        // An empty effect name spawns nothing, so callers can pass an unset weapon or skill
        // effect.
        if (effectName.Length < 1) return;

        Debug.Log("Spawn Effect => " + effectName);

        Vector2 targetPos= Vector2.zero;
        switch (targetGroup)
        {
            case TargetGroup.ENEMY:
                // Area effects on enemies spawn at enemy slot index 1. Area effects on the party
                // spawn at CharacterAOESkillCenterMark. The ALL group, and any other value, uses
                // the zero vector.
                if (isAoe)
                {
                    targetPos = state_.host_.battleModal.BattleEnemySlots[1].CharacterImage.transform.position;
                }
                else
                {
                    targetPos = state_.host_.battleModal.BattleEnemySlots[targetIndex].CharacterImage.transform.position;
                }
                break;
            case TargetGroup.ALLIES:
                if (isAoe)
                {
                    targetPos = state_.host_.battleModal.CharacterAOESkillCenterMark.transform.position;
                }
                else
                {
                    targetPos = state_.host_.battleModal.BattleCharacterSlots[targetIndex].CharacterImage.transform.position;
                }
                break;
            case TargetGroup.ALL:
                targetPos = Vector2.zero;
                break;
        }

        EffectSpawnManager.Instance.SpawnEffect(effectName, targetPos);
    }

    private EnemyTable.EnemyList GetEnemyBattleData(int id)
    {
        // IDs of 1000 or more are looked up with GetIkuseienemyByID and lower IDs with
        // GetEnemyByID. For example, 1005 goes to the first and 42 to the second.
        if (id >= 1000)
        {
            return DataConvertBase<EnemyDataManager>.Instance.GetIkuseienemyByID(id);
        }
        else
        {
            return DataConvertBase<EnemyDataManager>.Instance.GetEnemyByID(id);
        }
    }

    private string GetTargetName(BattleSystemState state_, TargetGroup targetGroup, int targetIndex)
    {
        var t = "";
        // Groups other than ENEMY and ALLIES yield an empty name.
        switch (targetGroup)
        {
            case TargetGroup.ENEMY:
                t = state_.host_.battleModal.BattleEnemySlots[targetIndex].Name.text;
                break;
            case TargetGroup.ALLIES:
                t = state_.host_.battleModal.BattleCharacterSlots[targetIndex].Name.text;
                break;
            case TargetGroup.ALL:
                break;
        }

        return t;

    }
}
