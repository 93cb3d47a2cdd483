/*
 * Drives a turn-based battle scene: a state object is updated every frame, and player, auto-play
 * and enemy choices are built into BattleMessage entries. During command input ActionIndex walks
 * the party slots. ActionStepNext commits each finished message into TurnActionMessage and sets up
 * the next member who acts. After the last slot it lets the enemies choose and moves on to running
 * the actions, while ActionStepBack undoes the last input. Targets come from manual selection or
 * from the random pickers, and SetTarget turns slot indices into properties; NewTurn archives the
 * turn's messages into TurnLog and resets the per-turn containers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DraIkuseiEnums;

/*================================================================================
 * クラス	: BattleSystem
 * 概要		: バトルの進行を管理するクラス
================================================================================*/
public class BattleSystem : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the last instance to awaken is the one held here.
    /// </summary>
    public static BattleSystem Instance;
    
    // Battle UI のセッター.
    public BattleModal battleModal;
    

    /// <summary>
    /// State changes requested through AddStateChangeStack; Update applies at most one per frame,
    /// and being a stack the most recently pushed change goes first.
    /// </summary>
    private Stack<BattleSystemState.BattleSystemStates> changeStateStack = new Stack<BattleSystemState.BattleSystemStates>();

    // バトルシステムの状態を格納する.
    public BattleSystemState state_;
    /// <summary>
    /// Finished turns: turn number mapped to that turn's messages, keyed by each actor's battle
    /// name, filled by NewTurn.
    /// </summary>
    public Dictionary<int, Dictionary<string, BattleMessage>> TurnLog = new Dictionary<int, Dictionary<string, BattleMessage>>();
    /// <summary>
    /// Messages of the current turn keyed by battle name; players and enemies share it, and
    /// Dictionary.Add throws on a repeated name, so entries are removed before a member is entered
    /// again.
    /// </summary>
    public Dictionary<string, BattleMessage> TurnActionMessage = new Dictionary<string, BattleMessage>();
    /// <summary>
    /// Slot of every character registered to act this turn, keyed by battle name, filled by
    /// SetActionCharacter and SetActionEnemy.
    /// </summary>
    public Dictionary<string, BattleCharacterSlot> TurnAllActionCharacter = new Dictionary<string, BattleCharacterSlot>();
    /// <summary>
    /// Battle names in the order party members were reached during input, with "null" plus slot
    /// index as placeholders for skipped members; ActionStepBack walks it backwards.
    /// </summary>
    public List<string> PlayerCommandInputOrder = new List<string>();
    /// <summary>
    /// The message being built for the current actor; once committed to TurnActionMessage it is
    /// replaced by a new object.
    /// </summary>
    public BattleMessage TempActionMessage = new BattleMessage();

    /// <summary>
    /// Index into BattleCharacterSlots of the member whose command is being entered; reaching the
    /// slot count ends player input.
    /// </summary>
    public int ActionIndex = 0;
    /// <summary>
    /// Lowest index ActionStepBack returns to; while ActionIndex equals it, stepping back does
    /// nothing.
    /// </summary>
    public int TurnStartActionIndexDefault = 0;

    /// <summary>
    /// Its parity picks the acting side in CheckTurnSet.
    /// </summary>
    public int TurnCounter = 0;

    /// <summary>
    /// Holds the result of the last CheckTurnSet call.
    /// </summary>
    public TurnSet CurrentTurnSet;
    /// <summary>
    /// Set to AUTOPLAYING by StartAUTO_MODE; while set, player skills get random targets instead of
    /// opening target selection.
    /// </summary>
    public BattleAutoPlay AutoPlayState;

	private void Awake()
	{
        Instance = this;
	}
	// 初期化.
	void Start()
    {
        // Hands this battle and the shared state manager to the state object before the first
        // Update runs it.
        state_.Initial(this,BattleSystemSystem.Instance.stateManager_, state_);

        // Messages carry a back reference to the battle; each new BattleMessage created in this
        // class gets it set as well.
        TempActionMessage.system = this;

        TempActionMessage.turnSet = TurnSet.PLAYER;
        

    }

    // Update is called once per frame
    void Update()
    {
        if (state_ != null)
        {
            state_.UpdateState();
        }
        // Runs after the current state's update, so a queued change takes effect for the next
        // frame; any further entries wait for later frames.
        if(changeStateStack.Count > 0)
        {
            state_.ChangeState(changeStateStack.Pop());
        }
    }

    public void AddStateChangeStack(BattleSystemState.BattleSystemStates nextState)
    {
        changeStateStack.Push(nextState);
    }
    /// <summary>
    /// Archives this turn's messages under the current TurnCounter, then swaps in new containers
    /// instead of clearing them, so the archived dictionary keeps its contents. TurnLog.Add throws
    /// if that turn number is already stored, so each turn must be closed once.
    /// </summary>
    public void NewTurn()
    {
        TurnLog.Add(TurnCounter,TurnActionMessage);
        TurnActionMessage = new Dictionary<string, BattleMessage>();
        TurnAllActionCharacter = new Dictionary<string, BattleCharacterSlot>();
        PlayerCommandInputOrder = new List<string>();
        TurnCounter++;
        TempActionMessage = new BattleMessage();
        TempActionMessage.system = this;
        ActionIndex = 0;
    }

    public TurnSet CheckTurnSet()
    {
        // Even turns belong to the player and odd ones to the enemy: TurnCounter 0 gives PLAYER, 3
        // gives ENEMY.
        if(TurnCounter % 2 == 0)
        {
            CurrentTurnSet = TurnSet.PLAYER;
        }
        else
        {
            CurrentTurnSet = TurnSet.ENEMY;
        }

        return CurrentTurnSet;
    }

    /// <summary>
    /// Makes the party member at partyIndex the current actor: fills TempActionMessage, registers
    /// its slot (Add throws if that battle name is already registered), limits selection to that
    /// slot and refreshes the skill button, the awakening button and the name label.
    /// </summary>
    public void SetActionCharacter(PartyIndex partyIndex,CharacterPropertyBase.BattleProperty property)
    {
        Debug.Log($"Set Character => {partyIndex} | {property}");
        TempActionMessage.turnSet = TurnSet.PLAYER;

        TempActionMessage.partyIndex = partyIndex;
        TempActionMessage.currentCharacterProperty = property;
        TempActionMessage.ActionCharacterName = battleModal.BattleCharacterSlots[((int)partyIndex)].GetBattleName();
        TurnAllActionCharacter.Add(TempActionMessage.ActionCharacterName , battleModal.BattleCharacterSlots[((int)partyIndex)]);
        // Deselect every slot so that only the current actor remains selectable.
        for (int i = 0; i < battleModal.BattleCharacterSlots.Count; i++)
        {
            battleModal.BattleCharacterSlots[i].SetSelectAble(false);
        }
        battleModal.BattleCharacterSlots[((int)partyIndex)].SetSelectAble(true);

        // The skill button is usable only if at least one usable skill is not passive.
        if (battleModal.BattleCharacterSlots[((int)partyIndex)].UsableSkillList.Where((item) => item.m_SystemType != SkillInclination.SKILL_INCLINATION_PASSIVE).Count() > 0)
        {
            battleModal.SkillBtn.interactable = true;
        }
        else
        {
            battleModal.SkillBtn.interactable = false;
        }

        // Awakening gauge: 50 to 99 shows the 50% label, exactly 100 the 100% label, and both
        // enable the button; below 50 disables it and leaves the label text as it was. For example
        // 75 gives the 50% label.
        int viala = battleModal.BattleCharacterSlots[((int)partyIndex)].Property.GetBP().GetKakusei();
        // Undoes the red that SetSelectedKakusei may have set for an earlier actor.
        battleModal.KakuseiBtnText.color = Color.black;
        if (viala >= 50)
        {
            if(viala == 100) battleModal.KakuseiBtnText.text = "覚醒100％";
            else battleModal.KakuseiBtnText.text = "覚醒50％";
            battleModal.KakuseiBtn.interactable = true;
        }
        else
        {
            battleModal.KakuseiBtn.interactable = false;
        }

        battleModal.CurrentTurnCharacterName.text = battleModal.BattleCharacterSlots[((int)partyIndex)].Name.text;
    }

    /// <summary>
    /// Enemy counterpart of SetActionCharacter: fills the message and registers the enemy slot but
    /// touches no UI.
    /// </summary>
    public void SetActionEnemy(PartyIndex partyIndex,CharacterPropertyBase.BattleProperty property)
    {
        TempActionMessage.partyIndex = partyIndex;
        TempActionMessage.currentCharacterProperty = property;
        TempActionMessage.ActionCharacterName = battleModal.BattleEnemySlots[((int)partyIndex)].GetBattleName();
        TurnAllActionCharacter.Add(TempActionMessage.ActionCharacterName, battleModal.BattleEnemySlots[((int)partyIndex)]);
    }

    /// <summary>
    /// Marks auto play before choosing, so SetSelectedSkill picks targets at random for this and
    /// later members.
    /// </summary>
    public void StartAUTO_MODE()
    {
        AutoPlayState = BattleAutoPlay.AUTOPLAYING;
        PlayerAutoPlay();
    }
    /// <summary>
    /// Chooses the current actor's action from the modal's strategy; a strategy with no case here
    /// does nothing. Each chosen path starts ActionStepNext itself, because SetSelectedSkill under
    /// auto play only picks random targets and does not advance.
    /// </summary>
    public void PlayerAutoPlay()
    {
        BattleAutoStrategy currentStrategy = battleModal.CurrentAutoStrategy;

        

        switch (currentStrategy)
        {
            case BattleAutoStrategy.STRATEGY_NOSKILL:
                PlayerAutoNormalAttack();
                break;
            case BattleAutoStrategy.STRATEGY_POWER:
                // The power strategy considers only sports and intelligence skills, then keeps
                // those whose cost does not exceed current Cp: with Cp 10 a skill costing 10
                // qualifies and one costing 11 does not.
                List<DraCharacterSkill.SkillNamePack> powerSkills = TempActionMessage.currentCharacterProperty.BattleSlot.UsableSkillList.Where((item) => { 
                    return item.m_SystemType == SkillInclination.SKILL_INCLINATION_SPORTS || item.m_SystemType == SkillInclination.SKILL_INCLINATION_INTELLI; 
                }).ToList();
                if (powerSkills.Count > 0)
                {
                    int currentCp = TempActionMessage.currentCharacterProperty.GetBP().GetCp();
                    List<DraCharacterSkill.SkillNamePack> usableSkill = powerSkills.Where((item) => item.GetBase().m_MpCost <= currentCp).ToList();
                    if (usableSkill.Count > 0)
                    {
                        // The skill path moves straight to the next character; the attack
                        // fallback picks a random target.
                        SetSelectedSkill(usableSkill[UnityEngine.Random.Range(0, usableSkill.Count)].GetBase(), TurnSet.PLAYER, TempActionMessage);
                        StartCoroutine(ActionStepNext());
                        return;
                    }
                    // No affordable power skill, so a normal attack is used instead.
                    PlayerAutoNormalAttack();
                    break;
                }
                PlayerAutoNormalAttack();
                break;
            case BattleAutoStrategy.STRATEGY_SAFE:
                // The safe strategy considers only variety skills that have recovery behaviour and
                // are affordable; otherwise it falls back to a normal attack.
                List<DraCharacterSkill.SkillNamePack> safeSkills = TempActionMessage.currentCharacterProperty.BattleSlot.UsableSkillList.Where((item) => {
                    return item.m_SystemType == SkillInclination.SKILL_INCLINATION_VARIETY;
                }).ToList();
                if (safeSkills.Count > 0)
                {
                    int currentCp = TempActionMessage.currentCharacterProperty.GetBP().GetCp();
                    List<DraCharacterSkill.SkillNamePack> usableSkill = safeSkills.Where((item) => {
                        return item.GetBase().m_MpCost <= currentCp && item.GetBase().m_BehaviorType == SkillBehaviorType.SKILL_BEHAVIOR_RECOVERY;
                    }).ToList();
                    if (usableSkill.Count > 0)
                    {
                        SetSelectedSkill(usableSkill[UnityEngine.Random.Range(0, usableSkill.Count)].GetBase(), TurnSet.PLAYER, TempActionMessage);
                        StartCoroutine(ActionStepNext());
                        return;
                    }
                    PlayerAutoNormalAttack();
                    break;
                }
                PlayerAutoNormalAttack();
                break;
        }
    }

    /// <summary>
    /// Auto attack for a player, normally against one living enemy slot picked at random. A
    /// confused actor (ForceRandomAction) rolls 0 to 99: 71 to 99 (29 of 100) still picks an enemy
    /// slot, while 0 to 70 picks a living party slot. Then input moves on to the next member.
    /// </summary>
    public void PlayerAutoNormalAttack()
    {
        TempActionMessage.actionType = ActionType.ATTACK;
        if (TempActionMessage.currentCharacterProperty.ForceRandomAction)
        {
            if (UnityEngine.Random.Range(0, 100) > 70)
            {
                EnemyRandomPickAllie(ref TempActionMessage);
            }
            else
            {
                EnemyRandomPickPlayer(ref TempActionMessage);
            }
        }
        else
        {
            EnemyRandomPickAllie(ref TempActionMessage);
        }
        StartCoroutine(ActionStepNext());
    }
    /// <summary>
    /// Manual normal attack: choosing the target is left to the target selection state.
    /// </summary>
    public void SetSelectedNormalAttack()
    {
        TempActionMessage.actionType = ActionType.ATTACK;
        state_.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemSelectTarget);
    }
    /// <summary>
    /// Sets up a skill action. When message is given it becomes TempActionMessage itself, so every
    /// write below lands on it. On enemy turns message must not be null, because its party index
    /// and skill are read.
    /// </summary>
    public void SetSelectedSkill(DraCharacterSkill.CharacterSkillBase skill, TurnSet currentTurn, BattleMessage message = null)
    {
        if (message != null)
        {
            TempActionMessage = message;
        }
        TempActionMessage.actionType = ActionType.SKILL;
        TempActionMessage.skill = skill;
        // For skills that hit a whole side, this flag is later passed as pickAll, so the random
        // pickers take every living slot instead of one.
        bool skipToNextStep = false;
        if (TempActionMessage.skill.m_SkillTarget == SkillTarget.SKILL_TARGET_ENEMY_ALL ||
           TempActionMessage.skill.m_SkillTarget == SkillTarget.SKILL_TARGET_FRIEND_ALL)
        {
            skipToNextStep = true;
        }
        SkillTarget skillTarget = skill.m_SkillTarget;
        // Skill targets are written from the player's view, so an enemy's are mirrored:
        // SKILL_TARGET_ENEMY becomes FRIEND, which maps to ALLIES and picks from the party slots.
        // A non-confused enemy is always mirrored; a confused one only on a roll of 71 to 99, so
        // 71 of 100 times its offensive skills land on its own side.
        switch (currentTurn)
        {
            case TurnSet.ENEMY:
                if (battleModal.BattleEnemySlots[(int)message.partyIndex].Property.ForceRandomAction)
                {
                    if (UnityEngine.Random.Range(0, 100) > 70)
                    {
                        skillTarget = RerverTarget(message.skill);
                    }
                }
                else
                {
                    skillTarget = RerverTarget(message.skill);
                }
                break;
        }
        switch (skillTarget)
        {
            case SkillTarget.SKILL_TARGET_ENEMY:
            case SkillTarget.SKILL_TARGET_ENEMY_ALL:
                TempActionMessage.targetGroup = TargetGroup.ENEMY;
                break;
            case SkillTarget.SKILL_TARGET_FRIEND:
            case SkillTarget.SKILL_TARGET_FRIEND_ALL:
                TempActionMessage.targetGroup = TargetGroup.ALLIES;
                break;
            case SkillTarget.SKILL_TARGET_SELF:
                // A self-target uses the caster's own side, and its slot index is appended to the
                // target list.
                TempActionMessage.targetGroup = (TurnSet)currentTurn == TurnSet.ENEMY ? TargetGroup.ENEMY : TargetGroup.ALLIES;
                TempActionMessage.targets.Add((int)TempActionMessage.partyIndex);
                break;
        }
        // Players choose targets by hand (auto play picks like enemies); enemies get random targets
        // unless the skill targets the caster.
        if ((TurnSet)currentTurn == TurnSet.PLAYER && AutoPlayState != BattleAutoPlay.AUTOPLAYING)
        {
            state_.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemSelectTarget);
        }
        else if (skillTarget != SkillTarget.SKILL_TARGET_SELF)
        {
            switch (TempActionMessage.targetGroup)
            {

                case TargetGroup.ENEMY:
                    // Both random pickers hand their result to SetTarget with stepping skipped, so
                    // this method does not advance the input.
                    state_.host_.EnemyRandomPickAllie(ref TempActionMessage, skipToNextStep);
                    break;
                case TargetGroup.ALLIES:
                    state_.host_.EnemyRandomPickPlayer(ref TempActionMessage, skipToNextStep);
                    break;
                default:
                    break;
            }
        }
        else
        {
            // The caster's own slot, added above, becomes its target.
            SetTarget(TempActionMessage.targets, ref TempActionMessage, true);
        }
        if (message != null)
        {
            message.targetGroup = TempActionMessage.targetGroup;
            message.targets = TempActionMessage.targets;
        }
        
    }

    /// <summary>
    /// Swaps a skill's target side between ENEMY and FRIEND, keeping the single or all form; self
    /// and any other target come back unchanged.
    /// </summary>
    public SkillTarget RerverTarget(DraCharacterSkill.CharacterSkillBase skill)
    {
        switch (skill.m_SkillTarget)
        {
            case SkillTarget.SKILL_TARGET_ENEMY:
                return SkillTarget.SKILL_TARGET_FRIEND;
            case SkillTarget.SKILL_TARGET_ENEMY_ALL:
                return SkillTarget.SKILL_TARGET_FRIEND_ALL;
            case SkillTarget.SKILL_TARGET_FRIEND:
                return SkillTarget.SKILL_TARGET_ENEMY;
            case SkillTarget.SKILL_TARGET_FRIEND_ALL:
                return SkillTarget.SKILL_TARGET_ENEMY_ALL;
        }
        return skill.m_SkillTarget;
    }
    /// <summary>
    /// Target selection for the current message: stores the chosen slot indices and turns them into
    /// properties from the enemy or party slots according to targetGroup (ALL adds none), then
    /// advances to the next member. The list is stored by reference, and properties are appended to
    /// any already present.
    /// </summary>
    public void SetTarget(List<int> selectedTarget)
    {
        selectedTarget.ForEach((item) => { Debug.Log("Select:" + item); });
        TempActionMessage.targets = selectedTarget;
        switch (TempActionMessage.targetGroup)
        {

            case TargetGroup.ENEMY:
                foreach(int i in selectedTarget)
                {
                    TempActionMessage.targetsProperty.Add(battleModal.BattleEnemySlots[i].Property);
                }
                break;
            case TargetGroup.ALLIES:
                foreach (int i in selectedTarget)
                {
                    TempActionMessage.targetsProperty.Add(battleModal.BattleCharacterSlots[i].Property);
                }
                break;
            case TargetGroup.ALL:
                break;
        }
        StartCoroutine(ActionStepNext());
    }
    /// <summary>
    /// Same index-to-property step as the overload above, applied to message, which becomes
    /// TempActionMessage when not null. The property list is written back to it, and advancing is
    /// skipped when skipStepNext is true, as every caller in this class passes.
    /// </summary>
    public void SetTarget(List<int> selectedTarget,ref BattleMessage message, bool skipStepNext = false)
    {
        selectedTarget.ForEach((item) => { Debug.Log("Select:" + item); });

        if(message != null)
        {
            TempActionMessage = message;
        }

        TempActionMessage.targets = selectedTarget;
        switch (TempActionMessage.targetGroup)
        {
            case TargetGroup.ENEMY:
                foreach (int i in selectedTarget)
                {
                    TempActionMessage.targetsProperty.Add(battleModal.BattleEnemySlots[i].Property);
                }
                break;
            case TargetGroup.ALLIES:
                foreach (int i in selectedTarget)
                {
                    TempActionMessage.targetsProperty.Add(battleModal.BattleCharacterSlots[i].Property);
                }
                break;
            case TargetGroup.ALL:
                break;
        }
        if(message != null)
        {
            message.targetsProperty = TempActionMessage.targetsProperty;
        }
        if (!skipStepNext) StartCoroutine(ActionStepNext());
    }
    /// <summary>
    /// Toggles awakening for the current actor; the label is red while it is on and black while it
    /// is off.
    /// </summary>
    public void SetSelectedKakusei()
    {
        TempActionMessage.currentCharacterProperty.isKakusei = !TempActionMessage.currentCharacterProperty.isKakusei;
        if (TempActionMessage.currentCharacterProperty.isKakusei) battleModal.KakuseiBtnText.color = Color.red;
        else battleModal.KakuseiBtnText.color = Color.black;
    }

    /// <summary>
    /// Coroutine that moves command input on by one party slot. For a member who is alive and does
    /// not skip its action, it waits 0.45 s, commits the finished message, sets up the new actor
    /// and switches to command input. With 3 slots, finishing slot 2 raises ActionIndex to 3, which
    /// ends player input.
    /// </summary>
    public IEnumerator ActionStepNext()
    {
        ActionIndex++;
        if (ActionIndex < battleModal.BattleCharacterSlots.Count)
        {
            if(battleModal.BattleCharacterSlots[ActionIndex].IsAlive() && !battleModal.BattleCharacterSlots[ActionIndex].Property.SkipAction) 
            {
                yield return new WaitForSeconds(0.45f);
                // The message committed here belongs to the member whose input just finished, so
                // it is stored before TempActionMessage is replaced.
                TurnActionMessage.Add(TempActionMessage.ActionCharacterName,TempActionMessage);
                TempActionMessage = new BattleMessage();
                TempActionMessage.system = this;
                TempActionMessage.turnSet = TurnSet.PLAYER;
                SetActionCharacter((PartyIndex)ActionIndex, battleModal.BattleCharacterSlots[ActionIndex].Property);
                // Recorded so ActionStepBack can find this member by battle name.
                PlayerCommandInputOrder.Add(TempActionMessage.ActionCharacterName);
                state_.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemGetCommand);
            }
            else
            {
                // Dead or action-skipping members are skipped straight away with no delay, leaving a placeholder for
                // step-back.
                PlayerCommandInputOrder.Add("null"+ActionIndex);
                // A new coroutine handles the next slot, and this one then ends.
                StartCoroutine(ActionStepNext());
            }
        }
        else 
        {
            // End of party input: lock every slot, wait 0.5 s, commit the last member's message,
            // let every living enemy choose, then start running the actions.
            for (int i = 0; i < battleModal.BattleCharacterSlots.Count; i++)
            {
                battleModal.BattleCharacterSlots[i].SetSelectAble(false);
            }
            // Back Btn を停止.
            battleModal.BackToLastBtn.gameObject.SetActive(false);

            yield return new WaitForSeconds(0.5f);
            TurnActionMessage.Add(TempActionMessage.ActionCharacterName, TempActionMessage);
            GetEnemyActions();
            state_.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemActionCommand);
        }
    }

    /// <summary>
    /// Builds one message per living enemy. It rolls 0 or 1, cast to ActionType; NoSkill forces
    /// ATTACK, and confusion may override the roll or cancel the turn. A SKILL result becomes a
    /// random affordable non-passive skill with targets picked through SetSelectedSkill, or an
    /// ATTACK if none is affordable. ATTACK messages get no targets here; EnemyDoNormalAttack picks
    /// them when EnemyAttackAction runs.
    /// </summary>
    public void GetEnemyActions()
    {
        for (int i=0;i< battleModal.BattleEnemySlots.Count;i++)
        {
            if(battleModal.BattleEnemySlots[i].IsAlive())
            {
                TempActionMessage = new BattleMessage();
                TempActionMessage.system = this;
                TempActionMessage.turnSet = TurnSet.ENEMY;

                SetActionEnemy((PartyIndex)i, battleModal.BattleEnemySlots[i].Property);
                state_.host_.battleModal.BattleEnemySlots[i].Property.DoTurnStartCheck(state_, state_.host_.battleModal.BattleEnemySlots[i].Name.text);
                state_.host_.battleModal.BattleEnemySlots[i].UpdateStatus();
                // Checked after the turn-start check and status refresh; the entries
                // SetActionEnemy just added are removed so this enemy does not act this turn.
                if (state_.host_.battleModal.BattleEnemySlots[i].Property.GetBP().GetCurrentHp() == 0 ||  state_.host_.battleModal.BattleEnemySlots[i].Property.SkipAction)
                {
                    RemoveActionCharacter(state_.host_.battleModal.BattleEnemySlots[i].GetBattleName());
                }
                else
                {
                    TempActionMessage.actionType = (ActionType)UnityEngine.Random.Range(0, 2);
                    if (state_.host_.battleModal.BattleEnemySlots[i].Property.NoSkill)
                    {
                        TempActionMessage.actionType = ActionType.ATTACK;

                    }
                    // True means confusion cancelled this enemy's action and already removed its
                    // entries, so no message is added.
                    if (!IsOn_CONFUSE_State(state_.host_.battleModal.BattleEnemySlots[i], ref TempActionMessage))
                    {
                        if (TempActionMessage.actionType == ActionType.SKILL)
                        {
                            List<DraCharacterSkill.SkillNamePack> usableSkill = state_.host_.battleModal.BattleEnemySlots[i].UsableSkillList.Where((item) => item.m_SystemType != SkillInclination.SKILL_INCLINATION_PASSIVE).ToList();
                            if (usableSkill.Count > 0)
                            {
                                int currentCp = state_.host_.battleModal.BattleEnemySlots[i].Property.GetBP().GetCp();
                                List<DraCharacterSkill.CharacterSkillBase> canUseList = new List<DraCharacterSkill.CharacterSkillBase>();
                                foreach (DraCharacterSkill.SkillNamePack sp in usableSkill)
                                {
                                    if (sp.GetBase().m_MpCost <= currentCp)
                                    {
                                        canUseList.Add(sp.GetBase());
                                    }
                                }
                                if (canUseList.Count == 0)
                                {
                                    // 使用できるスキルが無かったのでNormal Attackに変更？
                                    TempActionMessage.actionType = ActionType.ATTACK;
                                }
                                else
                                {
                                    SetSelectedSkill(canUseList[UnityEngine.Random.Range(0, canUseList.Count)], TurnSet.ENEMY, TempActionMessage);
                                }
                            }
                            else
                            {
                                TempActionMessage.actionType = ActionType.ATTACK;
                            }
                        }
                        Debug.Log("Enemy Action => " + TempActionMessage.actionType.ToString());
                        // Keyed by battle name; Add throws if that name already acted this turn.
                        TurnActionMessage.Add(TempActionMessage.ActionCharacterName, TempActionMessage);
                    }
                    
                }
            }
        }
    }
    /// <summary>
    /// Only for ForceRandomAction: rolls 0, 1 or 2 with equal odds. 0 forces ATTACK, 1 forces SKILL
    /// (ATTACK if NoSkill), and 2 removes the character from this turn and returns true. Otherwise
    /// it returns false and leaves the message alone.
    /// </summary>
    public bool IsOn_CONFUSE_State(BattleCharacterSlot actionCharacter,ref BattleMessage message)
    {
        if (actionCharacter.Property.ForceRandomAction)
        {
            switch (UnityEngine.Random.Range(0, 3))
            {
                case 0:
                    message.actionType = ActionType.ATTACK;
                    break;
                case 1:
                    if (actionCharacter.Property.NoSkill)
                    {
                        message.actionType = ActionType.ATTACK;
                    }
                    else
                    {
                        message.actionType = ActionType.SKILL;
                    }
                    break;
                case 2:
                    RemoveActionCharacter(actionCharacter.GetBattleName());
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Checks an enemy's planned action again when it is carried out. A skill it can no longer
    /// afford becomes a normal attack. A single-target skill aimed at a party slot already at 0 HP
    /// has its targets cleared and chosen again, and that call makes message the new
    /// TempActionMessage.
    /// </summary>
    public void EnemyAttackAction(ref BattleMessage message)
    {
        switch (message.actionType)
        {
            case ActionType.ATTACK:
                EnemyDoNormalAttack(ref message);
                break;
            case ActionType.SKILL:
                if (message.currentCharacterProperty.GetBP().GetCp() < message.skill.m_MpCost)
                {
                    EnemyDoNormalAttack(ref message);
                }
                else
                {
                    if (message.targetsProperty.Count == 1 && message.targetsProperty[0].GetBP().GetCurrentHp() == 0 && message.targetGroup == TargetGroup.ALLIES)
                    {
                        message.targets = new List<int>();
                        message.targetsProperty = new List<CharacterPropertyBase.BattleProperty>();
                        SetSelectedSkill(message.skill, TurnSet.ENEMY, message);
                    }
                }
                break;
        }
    }

    private void EnemyDoNormalAttack(ref BattleMessage message)
    {
        message.actionType = ActionType.ATTACK;
        // Set before picking, so SetTarget takes the chosen indices from the party slots.
        message.targetGroup = TargetGroup.ALLIES;
        if (message.currentCharacterProperty.BattleSlot.Property.ForceRandomAction)
        {
            // A confused fighter's roll from 0 to 70 (71 of 100) hits its own side; a higher roll
            // hits the player side.
            if (UnityEngine.Random.Range(0, 100) <= 70)
            {
                message.targetGroup = TargetGroup.ENEMY;
                EnemyRandomPickAllie(ref message);
            }
            else
            {
                EnemyRandomPickPlayer(ref message);
            }
        }
        else
        {
            EnemyRandomPickPlayer(ref message);
        }
    }

    /// <summary>
    /// Collects the Position of every living enemy slot and hands SetTarget either one random
    /// position or all of them. SetTarget uses them as indices into the slot list chosen by the
    /// message's targetGroup, so positions must match list order. With no living enemy the targets
    /// become an empty list.
    /// </summary>
    public void EnemyRandomPickAllie(ref BattleMessage message, bool pickAll = false)
    {
        // target 選出.
        int[] avliableCharacterSlot = battleModal.BattleEnemySlots.Where((item) => item.IsAlive()).Select((item) => (int)item.Position).ToArray();
        if (avliableCharacterSlot.Length > 0)
        {
            if (!pickAll)
            {
                List<int> rangeTarget = new List<int>();
                rangeTarget.Add(avliableCharacterSlot[UnityEngine.Random.Range(0, avliableCharacterSlot.Length)]);
                SetTarget(rangeTarget, ref message, true);
            }
            else
            {
                SetTarget(avliableCharacterSlot.ToList(), ref message, true);
            }
        }
        else
        {
            SetTarget(new List<int>(), ref message, true);
        }
    }
    /// <summary>
    /// Same as EnemyRandomPickAllie, over the living party slots.
    /// </summary>
    public void EnemyRandomPickPlayer(ref BattleMessage message, bool pickAll = false)
    {
        // target 選出.
        int[] avliableCharacterSlot = battleModal.BattleCharacterSlots.Where((item) => item.IsAlive()).Select((item) => (int)item.Position).ToArray();
        if(avliableCharacterSlot.Length > 0)
        {
            if (!pickAll)
            {
                List<int> rangeTarget = new List<int>();
                rangeTarget.Add(avliableCharacterSlot[UnityEngine.Random.Range(0, avliableCharacterSlot.Length)]);
                SetTarget(rangeTarget, ref message, true);
            }
            else
            {
                SetTarget(avliableCharacterSlot.ToList(), ref message, true);
            }
        }
        else
        {
            SetTarget(new List<int>(),ref message,true);
        }
    }
    /// <summary>
    /// Drops a character from this turn's messages and from the actor registry; Dictionary.Remove
    /// ignores a name that is not present.
    /// </summary>
    public void RemoveActionCharacter(string target)
    {
        TurnActionMessage.Remove(target);
        TurnAllActionCharacter.Remove(target);
    }

    /// <summary>
    /// Undoes the last command input and returns to the previous member who acts. Example with slot
    /// 1 dead: at slot 2 the order list ends with "null1" and the name of slot 2. Stepping back
    /// removes that name and drops to 1, then the placeholder loop removes "null1" and drops to 0,
    /// so slot 0 enters its command again.
    /// </summary>
    public void ActionStepBack()
    {
        if(ActionIndex != TurnStartActionIndexDefault)
        {
            string whoToBackLast = PlayerCommandInputOrder.Last();
            // Placeholders at the end of the list are removed first, lowering ActionIndex once for
            // each.
            while (true)
            {
                if (whoToBackLast.Contains("null"))
                {
                    PlayerCommandInputOrder.RemoveAt(PlayerCommandInputOrder.Count - 1);
                    whoToBackLast = PlayerCommandInputOrder.Last();
                    ActionIndex--;
                }
                else
                {
                    break;
                }
            }
            // Step back to the previous slot, but not below TurnStartActionIndexDefault.
            ActionIndex--;
            if (ActionIndex < TurnStartActionIndexDefault)
            {
                ActionIndex = TurnStartActionIndexDefault;
            }
            PlayerCommandInputOrder.RemoveAt(PlayerCommandInputOrder.Count - 1);
            // Members skipped before the one left are passed over too, so input goes back to a
            // member who acts.
            while (PlayerCommandInputOrder.Count > 0 && PlayerCommandInputOrder.Last().Contains("null"))
            {
                PlayerCommandInputOrder.RemoveAt(PlayerCommandInputOrder.Count - 1);
                ActionIndex--;
            }
            // Both the member left and the one whose input is undone leave the turn's entries, so
            // SetActionCharacter below adds the latter again.
            RemoveActionCharacter(whoToBackLast);
            RemoveActionCharacter(battleModal.BattleCharacterSlots[ActionIndex].GetBattleName());
            TempActionMessage = new BattleMessage();
            TempActionMessage.system = this;
            SetActionCharacter((PartyIndex)ActionIndex, battleModal.BattleCharacterSlots[ActionIndex].Property);
        }  
    }

}
