/*
 * Models a character's numeric stats and resolves one battle action at a time against them.
 * CharacterBaseProperty stores raw values, clamps them as they change and turns them into
 * randomized attack, critical, hit and status rates. BattleProperty wraps one combatant with a
 * mutable battle copy of those stats, a summed passive bonus and a list of timed SkillState
 * effects that DoTurnStartCheck and DoTurnEndCheck tick down. An action builds a SkillCalculate;
 * ActiveSkill fixes the real target and parses the skill's Operation text, then GetAttackResult
 * rolls, writes damage and states onto the live combatants and returns copies of both sides.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class CharacterPropertyBase : MonoBehaviour
{
    /// <summary>
    /// Flat stat block used for characters, growth rows, skill effects and saves. The adders clamp
    /// most values: current HP to 0..m_hp, CP values and the six attributes to 0..999, and
    /// m_kakusei to 0..100. The Set methods, SetCurrentHp and SetNpcGrow write values unchecked. As
    /// a SkillState's property_for_Calculate the same type carries per-effect amounts that are
    /// added onto a character.
    /// </summary>
    [System.Serializable]
    public class CharacterBaseProperty
    {
        /// <summary>
        /// Level; Add sums it without a limit, while the growth-table methods replace it.
        /// </summary>
        public int m_Lv;
        /// <summary>
        /// Remaining HP; AddCurrentHp keeps it between 0 and m_hp, the maximum below.
        /// </summary>
        public int m_currentHp;
        public int m_hp;
        /// <summary>
        /// Current CP; AddCurrentMp holds it in 0..999, and DoTurnEndCheck adds m_cpRecover to it
        /// every turn.
        /// </summary>
        public int m_cp;
        public int m_cpRecover;
        /// <summary>
        /// Gauge raised by 10 at each DoTurnEndCheck and held in 0..100 by AddKakusei.
        /// </summary>
        public int m_kakusei;
        public int m_str;
        public int m_vit;
        public int m_int;
        public int m_end;
        public int m_agi;
        public int m_lck;
        /// <summary>
        /// Experience; never clamped, and both Set overloads reset it to 0.
        /// </summary>
        public int m_exp;

        public int GetLv() { return m_Lv; }
        public int GetCurrentHp() { return m_currentHp; }
        public int GetHp() { return m_hp; }
        public int GetCp() { return m_cp; }
        public int GetCpRecove() { return m_cpRecover; }
        public int GetKakusei() { return m_kakusei; }
        public int GetStr() { return m_str; }
        public int GetVit() { return m_vit; }
        public int GetInt() { return m_int; }
        public int GetEnd() { return m_end; }
        public int GetAgi() { return m_agi; }
        public int GetLck() { return m_lck; }
        public int GetExp() { return m_exp; }

        /// <summary>
        /// Physical damage from this block's own m_str: a factor rolled in 0.9..1.1, minus half of
        /// enemyVit, floored, and never below 1. Here enemyVit / 2 is integer division, so m_str
        /// 100 with a roll of 1.0 against enemyVit 31 gives 100 − 15 = 85.
        /// </summary>
        public int GetCalculateAtk(int enemyVit) 
        {
            // atk -> m_str * Rate(0.9 ~ 1.1) - EnemyVit / 2
            int result = Mathf.Max(Mathf.FloorToInt((float)m_str * Random.Range(0.9f, 1.1f) - enemyVit / 2), 1);
            return result;
        }

        /// <summary>
        /// Same formula on a supplied strength, but half of enemyVit is taken in floating point:
        /// 100 at a roll of 1.0 against enemyVit 31 gives floor(84.5) = 84. DamageCalculate calls
        /// this overload with the strength already scaled by its power multipliers.
        /// </summary>
        public int GetCalculateAtk(int CalculateStr, int enemyVit)
        {
            int result = Mathf.Max(Mathf.FloorToInt((float)CalculateStr * Random.Range(0.9f, 1.1f) - (float)enemyVit / 2.0f), 1);
            return result;
        }

        /// <summary>
        /// Scales m_str by the same 0.9..1.1 roll, subtracts half of enemyEnd with integer division
        /// and returns at least 1.
        /// </summary>
        public int GetCalculateMatk(int enemyEnd)
        {
            // atk -> m_str * Rate(0.9 ~ 1.1) - EnemyVit / 2
            int result = Mathf.Max((int)Mathf.FloorToInt((float)m_str * Random.Range(0.9f, 1.1f) - enemyEnd / 2), 1);
            return result;
        }

        /// <summary>
        /// Takes the attacking value as a parameter; half of enemyEnd is subtracted in floating
        /// point before flooring, and the result is at least 1.
        /// </summary>
        public int GetCalculateMatk(int CalculateInt, int enemyEnd)
        {
            int result = Mathf.Max((int)Mathf.FloorToInt((float)CalculateInt * Random.Range(0.9f, 1.1f) - (float)enemyEnd / 2.0f), 1);
            return result;
        }

        /// <summary>
        /// Critical damage ignores the target's defence: m_str × roll × 1.8, floored, at least 1.
        /// With m_str 100 and a roll of 1.0 it is 180.
        /// </summary>
        public int GetCalculateCriticalDamage()
        {
            // 要件定義がなかったため、ステータス変化の影響外からのクリティカルダメージを求める
            int result = Mathf.Max(Mathf.FloorToInt((float)m_str * Random.Range(0.9f, 1.1f) * 1.8F), 1);
            return result;
        }

        /// <summary>
        /// Same 1.8× critical formula on a supplied strength; DamageCalculate passes the attacker's
        /// strength already multiplied by its critical power.
        /// </summary>
        public int GetCalculateCriticalDamage(int CalculateStr)
        {
            int result = Mathf.Max(Mathf.FloorToInt((float)CalculateStr * Random.Range(0.9f, 1.1f) * 1.8F), 1);
            return result;
        }

        /// <summary>
        /// Percent chance of a critical: 5 plus own luck / 12 minus enemy luck / 24, clamped to
        /// 0..240 and truncated. With m_lck 60 and enemyLck 48 it is 5 + 5 − 2 = 8. NormalAttake
        /// compares it against a 0..99 roll, so any value of 100 or more always crits.
        /// </summary>
        public int GetCriticalRate(int enemyLck)
        {
            // 240はこの値の絶対上限です

            float CriticalChance = 5F + ((float)m_lck / 12F - (float)enemyLck / 24F);
            return (int)Mathf.Min(Mathf.Max(CriticalChance, 0F), 240F);
        }

        /// <summary>
        /// Hit chance in percent: 90 plus own agility minus half the enemy's agility truncated,
        /// raised to at least 1 and not capped. Agility 20 against 31 gives 90 + 20 − 15 = 95;
        /// against the 0..99 roll in GetAttackResult, 100 or more always hits.
        /// </summary>
        public int GetCalculateAccuracyRate(int enemyAgi)
        {
            int rate = 90 + ((int)(m_agi) - ((int)(enemyAgi / 2F)));
            
            if (rate < 1)
                rate = 1;

            return rate;
        }

        //状態異常成功判定に絡む値とその公式
        public int GetBadStateSkillSuccessRate(int enemyEnd)
        {
            // Base percent for landing a status skill: 50 plus own m_int minus the target's
            // endurance, with no clamp, so it can be negative or above 100 before GetAttackResult
            // scales it. m_int 60 against 30 gives 80.
            int rate = 50 + (int)m_int - (int)enemyEnd;


            return rate;
        }

        public int GetOnBlindStateAccuracyRate(int enemyAgi)
        {
            // Blinded hit chance is a tenth of the normal one, floored, at least 1: a normal 95
            // becomes 9.
            int result = Mathf.Max(Mathf.FloorToInt(GetCalculateAccuracyRate(enemyAgi) * 0.1f), 1);
            return result;
        }

        public void AddCurrentHp(int hp)
        {
            // Signed change, so negative values deal damage. The result is held in 0..m_hp, so
            // healing past the maximum stops at m_hp.
            m_currentHp += hp;
            m_currentHp = Mathf.Max(Mathf.Min(m_currentHp, m_hp), 0);
        }

        public void AddCurrentMp(int mp)
        {
            // Changes current CP, not a maximum; the result stays within 0..999.
            m_cp += mp;
            m_cp = Mathf.Max(Mathf.Min(m_cp, 999), 0);
        }

        public void AddCurrentMpRecover(int value)
        {
            // Clamped to 0..999 like current CP.
            m_cpRecover += value;
            m_cpRecover = Mathf.Max(Mathf.Min(m_cpRecover, 999), 0);
        }

        public void AddKakusei(int value)
        {
            // Kept in 0..100; DoTurnEndCheck feeds it +10 per turn plus any EXCITE or KYOMU
            // amount.
            m_kakusei += value;
            m_kakusei = Mathf.Max(Mathf.Min(m_kakusei, 100), 0);
        }

        public void AddHp(int value)
        {
            // Changes maximum HP only; current HP is not touched here.
            m_hp += value;
            m_hp = Mathf.Max(Mathf.Min(m_hp, 999), 0);
        }

        public void AddStr(int value, bool allowMinus = false)
        {
            // With allowMinus the sum is left unclamped in both directions, which lets summed
            // effect deltas stay negative; otherwise the result is held in 0..999. The five adders
            // below follow the same rule.
            m_str += value;
            if(!allowMinus)
                m_str = Mathf.Max(Mathf.Min(m_str, 999), 0);
        }

        public void AddVit(int value, bool allowMinus = false)
        {
            m_vit += value;
            if (!allowMinus)
                m_vit = Mathf.Max(Mathf.Min(m_vit, 999), 0);
        }

        public void AddInt(int value, bool allowMinus = false)
        {
            m_int += value;
            if (!allowMinus)
                m_int = Mathf.Max(Mathf.Min(m_int, 999), 0);
        }

        public void AddEnd(int value, bool allowMinus = false)
        {
            m_end += value;
            if (!allowMinus)
                m_end = Mathf.Max(Mathf.Min(m_end, 999), 0);
        }

        public void AddAgi(int value, bool allowMinus = false)
        {
            m_agi += value;
            if (!allowMinus)
                m_agi = Mathf.Max(Mathf.Min(m_agi, 999), 0);
        }

        public void AddLck(int value, bool allowMinus = false)
        {
            m_lck += value;
            if (!allowMinus)
                m_lck = Mathf.Max(Mathf.Min(m_lck, 999), 0);
        }

        public void SetCurrentHp(int value)
        {
            // Writes current HP unclamped; it may exceed m_hp or go below 0.
            m_currentHp = value;
        }

        public void ReSetCurrentHp()
        {
            // Refills HP by copying the maximum.
            m_currentHp = m_hp;
        }

        public void DidecreaseHp(int hp)
        {
            // Takes a positive amount of damage; only the lower bound of 0 is enforced, so a
            // negative argument raises HP with no upper cap.
            m_currentHp -= hp;
            m_currentHp = Mathf.Max(m_currentHp, 0);
        }

        public void AddExp(int exp)
        {
            m_exp += exp;
        }

        public void ResetExp()
        {
            m_exp = 0;
        }

        public CharacterBaseProperty()
        {
            // Every value starts at 0, so a fresh instance is a neutral base for summing deltas,
            // as GetCurrentSkillEffect_Status does.
            m_Lv = 0;
            m_hp = 0;
            m_currentHp = m_hp;
            m_cp = 0;
            m_cpRecover = 0;
            m_kakusei = 0;

            m_str = 0;
            m_vit = 0;
            m_int = 0;
            m_end = 0;
            m_agi = 0;
            m_lck = 0;
        }

        /// <summary>
        /// Copies every value from newPorperty. With replaceCurrentHpWithHp true, the default,
        /// current HP is refilled to the copied maximum; false keeps the source's current HP, which
        /// BattleProperty uses so damage carries into its snapshots. m_exp always ends at 0.
        /// </summary>
        public void Set(CharacterBaseProperty newPorperty, bool replaceCurrentHpWithHp = true)
        {
            m_Lv = newPorperty.m_Lv;
            m_hp = newPorperty.m_hp;

            if (!replaceCurrentHpWithHp)
                m_currentHp = newPorperty.m_currentHp;
            else
                m_currentHp = m_hp;

            m_cp = newPorperty.m_cp;

            m_cpRecover = newPorperty.m_cpRecover;
            m_kakusei = newPorperty.m_kakusei;

            m_str = newPorperty.m_str;
            m_vit = newPorperty.m_vit;
            m_int = newPorperty.m_int;
            m_end = newPorperty.m_end;
            m_agi = newPorperty.m_agi;
            m_lck = newPorperty.m_lck;
            m_exp = 0;
        }

        /// <summary>
        /// Adds another block into this one and returns this for chaining. Level is summed without
        /// a limit. Max HP is added before current HP so the current value clamps against the new
        /// maximum: m_hp 100 / current 100 plus 20 / 20 gives 120 / 120, where the reverse order
        /// would stop at 100. allowMinus reaches only the six attributes; HP, CP, recovery and the
        /// gauge always clamp.
        /// </summary>
        public CharacterBaseProperty Add(CharacterBaseProperty newPorperty, bool allowMinus = false)
        {
            m_Lv += newPorperty.m_Lv;

            this.AddHp(newPorperty.m_hp);

            this.AddCurrentHp(newPorperty.m_currentHp);

            this.AddCurrentMp(newPorperty.m_cp);

            this.AddCurrentMpRecover(newPorperty.m_cpRecover);
            this.AddKakusei(newPorperty.m_kakusei);

            this.AddStr(newPorperty.m_str, allowMinus);
            this.AddVit(newPorperty.m_vit, allowMinus);
            this.AddInt(newPorperty.m_int, allowMinus);
            this.AddEnd(newPorperty.m_end, allowMinus);
            this.AddAgi(newPorperty.m_agi, allowMinus);
            this.AddLck(newPorperty.m_lck, allowMinus);

            m_exp += newPorperty.m_exp;
            return this;
        }

        /// <summary>
        /// Like Add but leaves m_Lv and m_currentHp alone and always clamps the six attributes to
        /// 0..999.
        /// </summary>
        public CharacterBaseProperty AddBaseProperty(CharacterBaseProperty newPorperty)
        {
            this.AddHp(newPorperty.m_hp);

            this.AddCurrentMp(newPorperty.m_cp);

            this.AddCurrentMpRecover(newPorperty.m_cpRecover);
            this.AddKakusei(newPorperty.m_kakusei);

            this.AddStr(newPorperty.m_str);
            this.AddVit(newPorperty.m_vit);
            this.AddInt(newPorperty.m_int);
            this.AddEnd(newPorperty.m_end);
            this.AddAgi(newPorperty.m_agi);
            this.AddLck(newPorperty.m_lck);

            m_exp += newPorperty.m_exp;
            return this;
        }

        /// <summary>
        /// Applies a growth-table row: level is replaced, max HP rises by eHp, and current HP is
        /// set to eHp itself rather than to the new maximum. With m_hp 50 and eHp 10 the result is
        /// m_hp 60, current 10. m_kakusei and m_exp keep their values.
        /// </summary>
        public CharacterBaseProperty Add(CharacterGrothTable.GrothTable newPorperty)
        {
            this.m_Lv = newPorperty.eLv;

            this.AddHp(newPorperty.eHp);
            this.m_currentHp = newPorperty.eHp;

            this.AddCurrentMp(newPorperty.eCp);

            this.AddCurrentMpRecover(newPorperty.eCpRecover);

            this.AddStr(newPorperty.eStr);
            this.AddVit(newPorperty.eVit);
            this.AddInt(newPorperty.eInt);
            this.AddEnd(newPorperty.eEnd);
            this.AddAgi(newPorperty.eAgi);
            this.AddLck(newPorperty.eLck);

            m_exp = m_exp;
            return this;
        }

        /// <summary>
        /// Overwrites the stats from a growth-table row, refills current HP to the new maximum and
        /// zeroes experience; m_kakusei is left unchanged.
        /// </summary>
        public void Set(CharacterGrothTable.GrothTable newPorperty)
        {
            this.m_Lv = newPorperty.eLv;
            this.m_hp = newPorperty.eHp;
            this.m_currentHp = m_hp;
            this.m_cp = newPorperty.eCp;
            this.m_cpRecover = newPorperty.eCpRecover;
            this.m_str = newPorperty.eStr;
            this.m_vit = newPorperty.eVit;
            this.m_int = newPorperty.eInt;
            this.m_end = newPorperty.eEnd;
            this.m_agi = newPorperty.eAgi;
            this.m_lck = newPorperty.eLck;
            m_exp = 0;
        }

        /// <summary>
        /// Overwrites eight stats with no clamping and returns this. Level, current HP, CP
        /// recovery, gauge and experience keep their values, so current HP is not moved to the new
        /// maximum.
        /// </summary>
        public CharacterBaseProperty SetNpcGrow(int eHp, int eCp, int eStr, int eVit, int eInt, int eEnd, int eAgi, int eLck)
        {
            this.m_hp = eHp;
            this.m_cp = eCp;
            this.m_str = eStr;
            this.m_vit = eVit;
            this.m_int = eInt;
            this.m_end = eEnd;
            this.m_agi = eAgi;
            this.m_lck = eLck;
            return this;
        }

        public string ToJSON()
        {
            // JsonUtility serializes the public fields of this serializable class, which are all
            // the m_ values.
            return JsonUtility.ToJson(this);
        }
    }

    /// <summary>
    /// Outcome handed back by UseActiveSkill and NormalAttack. HostNewProperty and
    /// TargetNewProperty are BattleProperty copies taken after the action; their stats are copied,
    /// but their skill-state lists are the same list objects as the live combatants'.
    /// </summary>
    public class BattleSkillCalculateResult
    {
        public bool AttackResult;
        public bool isCriticalDamage;
        public SkillCalculate CalculateResult;
        public BattleProperty HostNewProperty;
        public BattleProperty TargetNewProperty;
    }

    /// <summary>
    /// One combatant during a fight. property keeps the stats as given at construction;
    /// battle_property, reached through GetBP, also holds the passive stat bonus and is where
    /// damage, CP and gauge changes are written. The three action flags below are rebuilt by
    /// DoTurnStartCheck from the current states.
    /// </summary>
    [System.Serializable]
    public class BattleProperty
    {
        /// <summary>
        /// Set when this combatant takes damage in GetAttackResult; read by the sleep handling of
        /// both turn checks and cleared at the end of DoTurnStartCheck.
        /// </summary>
        public bool isOnDamage;
        public bool SkipAction;
        public bool ForceRandomAction;
        public bool NoSkill;
        public bool isKakusei;
        public CharacterBaseProperty property = new CharacterBaseProperty();

        [SerializeField] private CharacterBaseProperty battle_property = new CharacterBaseProperty();

        /// <summary>
        /// Field-by-field sum of the passive SkillStates built in the constructor; DamageCalculate
        /// and the status success roll read it.
        /// </summary>
        public SkillState passiveSkillCalculate = new SkillState();
        private List<SkillState> passiveSkills = new List<SkillState>();

        /// <summary>
        /// Slot on the field; its CharacterGroup decides whether enemy resistance tables are
        /// consulted.
        /// </summary>
        public BattleCharacterSlot BattleSlot;

        /// <summary>
        /// Timed effects currently on this combatant. Each entry's EffectTime counts remaining
        /// turns, and the turn checks drop entries once it reaches 0.
        /// </summary>
        public List<SkillState> currentSkillStates = new List<SkillState>();
        /// <summary>
        /// Every passive skill the character knows, kept so the ISEI_UP ones can be re-applied at
        /// each turn start.
        /// </summary>
        private List<DraCharacterSkill.SkillNamePack> learnedPassiveSkills = new List<DraCharacterSkill.SkillNamePack>();


        /// <summary>
        /// Snapshot constructor. Both stat blocks are copied by value, optionally keeping current
        /// HP, but passiveSkillCalculate, passiveSkills, currentSkillStates and BattleSlot are
        /// shared references, so changing effects on the copy changes the source. The flags and
        /// learnedPassiveSkills are not copied and start false and empty.
        /// </summary>
        public BattleProperty(CharacterPropertyBase.BattleProperty set, bool isSetHpToCurrentHp = true)
        {
            property.Set(set.property, isSetHpToCurrentHp);
            battle_property.Set(set.battle_property, isSetHpToCurrentHp);

            passiveSkillCalculate = set.passiveSkillCalculate;
            passiveSkills = set.passiveSkills;
            currentSkillStates = set.currentSkillStates;
            BattleSlot = set.BattleSlot;
        }

        public void UpdateCurrentSkillStates(BattleProperty set)
        {
            // Adopts the other object's list itself, not a copy.
            currentSkillStates = set.currentSkillStates;
        }

        /// <summary>
        /// Battle setup from a stat block and learned skills; current HP is kept from host. Every
        /// passive skill is remembered. Passives without ISEI_UP in the id are evaluated once here
        /// through SkillCalculate.PassiveSkill and their states collected; ISEI_UP ones are instead
        /// applied anew by DoTurnStartCheck each turn.
        /// </summary>
        public BattleProperty(BattleCharacterSlot battleSlot, CharacterBaseProperty host, List<DraCharacterSkill.SkillNamePack> learnedSkill)
        {
            BattleSlot = battleSlot;
            property.Set(host, false);
            battle_property.Set(host, false);

            foreach (DraCharacterSkill.SkillNamePack skill in learnedSkill)
            {
                if (DataConvertBase<SkillDataManager>.Instance.GetSkillBySkillId(skill.m_SkillID).m_SystemType == DraIkuseiEnums.SkillInclination.SKILL_INCLINATION_PASSIVE)
                {
                    learnedPassiveSkills.Add(skill);
                    //最初のパッシブでの始まりバフの名前がISEI_UPで改名してるからここまではみ出して判定するしかない
                    if (!skill.m_SkillID.ToString().Contains("ISEI_UP"))
                    {
                       var info =  new SkillCalculate(skill);
                       passiveSkills.Add(info.PassiveSkill(this).skillState);
                    }
                }
            }

            // Folds the collected passives into one aggregate: stat deltas through Add with
            // clamping, the multipliers and rates by plain addition.
            for (int i = 0; i < passiveSkills.Count; ++i)
            {
                passiveSkillCalculate.property_for_Calculate.Add(passiveSkills[i].property_for_Calculate);
                passiveSkillCalculate.StrPower += passiveSkills[i].StrPower;
                passiveSkillCalculate.CriticalPower += passiveSkills[i].CriticalPower;

                passiveSkillCalculate.Normal_STRINT_Power += passiveSkills[i].Normal_STRINT_Power;
                passiveSkillCalculate.Skill_STRINT_Power += passiveSkills[i].Skill_STRINT_Power;
                passiveSkillCalculate.ICE_STRINT_Power += passiveSkills[i].ICE_STRINT_Power;
                passiveSkillCalculate.THUNDER_STRINT_Power += passiveSkills[i].THUNDER_STRINT_Power;
                passiveSkillCalculate.WIND_STRINT_Power += passiveSkills[i].WIND_STRINT_Power;
                passiveSkillCalculate.All_STRINT_Power += passiveSkills[i].All_STRINT_Power;

                passiveSkillCalculate.AccuracyDown += passiveSkills[i].AccuracyDown;
                passiveSkillCalculate.BadStateGardRate += passiveSkills[i].BadStateGardRate;

                passiveSkillCalculate.NormalDamageDecrease += passiveSkills[i].NormalDamageDecrease;
                passiveSkillCalculate.ICE_DamageDecrease += passiveSkills[i].ICE_DamageDecrease;
                passiveSkillCalculate.WIND_DamageDecrease += passiveSkills[i].WIND_DamageDecrease;
                passiveSkillCalculate.DrapRate += passiveSkills[i].DrapRate;
            }

            // Applies the passive stat total to the battle copy only, clamped to 0..999, so
            // property keeps the values without passives.
            this.battle_property.Add(passiveSkillCalculate.property_for_Calculate, false);
        }

        //攻撃側が覚えてるスキルを使う
        public BattleSkillCalculateResult UseActiveSkill(DraCharacterSkill.SkillNamePack skill, BattleProperty target)
        {
            // ActiveSkill must run before GetAttackResult: it fixes host and target, swapping in a
            // living substitute, and parses the skill's Operation into skillState and damage
            // values.
            SkillCalculate temp = new SkillCalculate(skill);
            temp.ActiveSkill(target, this);
            return temp.GetAttackResult();
        }

        //通常攻撃を行う
        public BattleSkillCalculateResult NormalAttack(BattleProperty target)
        {
            // A null skill gives a physical SkillBase with an empty Operation, so ActiveSkill only
            // sets the two sides; NormalAttake then computes the damage that GetAttackResult
            // applies.
            SkillCalculate temp = new SkillCalculate(null);
            temp.ActiveSkill(target, this);
            temp.NormalAttake();
            return temp.GetAttackResult();
        }

        public CharacterBaseProperty GetCurrentSkillEffect_Status()
        {
            // Starts from zeros and adds every listed state's deltas with allowMinus, so debuffs
            // stay negative on the six attributes. EffectTime is not checked; any state still in
            // the list counts.
            CharacterBaseProperty result = new CharacterBaseProperty();
            for (int i = 0; i < currentSkillStates.Count; ++i)
            {
                result.Add(currentSkillStates[i].property_for_Calculate, true);
            }
            return result;
        }

        public BattleProperty GetMIGAWARI_Character()
        {
            // Returns the first substitute found, alive or not; ActiveSkill only redirects to it
            // while it still has HP.
            for (int i = 0; i < currentSkillStates.Count; ++i)
            {
                if(currentSkillStates[i].MIGAWARI_Character != null)
                {
                    //身替であるか否かに関わらず、生存非生存にかかわらず返す
                    //実際の自身のデータは身替用キャラクターのエフェクトにあるので問題なし
                    //（生存していない自身とステータス自体等の発参照なので注意）
                    return currentSkillStates[i].MIGAWARI_Character;
                }
            }
            return null;
        }

        public SkillState GetCurrentSkillEffect_ForDamageCalculate()
        {
            // Sums the damage modifiers of all current states through AddForDamageCalculate; stat
            // deltas, flags and DrapRate are not part of that sum.
            SkillState result = new SkillState();
            for (int i = 0; i < currentSkillStates.Count; ++i)
            {
                result.AddForDamageCalculate(currentSkillStates[i]);
            }
            return result;
        }


        //新規スキルでスキル名が同じ場合は重ねでバフかかるとかAreaBuffAllでかかってるバフとバッシュバフがかぶってるから上書きしに修正
        public void AddNewSkillState(SkillState newState)
        {
            // A state whose skillId matches an entry replaces it in place, every match, so
            // reapplying the same skill refreshes its values and duration instead of stacking;
            // otherwise it is appended.
            bool isReplace = false;

            for (int i = 0; i < currentSkillStates.Count; ++i)
            {
                if (currentSkillStates[i].skillId == newState.skillId)
                {
                    isReplace = true;
                    currentSkillStates[i] = newState;
                }
            }
            if (!isReplace)
            {
                currentSkillStates.Add(newState);
            }
        }
     

        public bool isZETSUBO() 
        {
            // True if any listed state is ZETSUBO, whatever its remaining EffectTime.
            for(int i = 0; i < currentSkillStates.Count; ++i)                   
            {
                DraIkuseiEnums.StatusEffectKind effectKind = currentSkillStates[i].statusEffectKind;
           
                if (effectKind == DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_ZETSUBO)
                {
                    return true;
                }
            }
            return false;
        }

        public void RemoveAllBadState()
        {
            // Matches are collected first and removed afterwards, because removing inside the
            // index loop would shift later entries past the check.
            List<SkillState> removeState = new List<SkillState>();
            for (int i = 0; i < currentSkillStates.Count; ++i)
            {
                switch (currentSkillStates[i].statusEffectKind)
                {
                    case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_POISON:
                    case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_KYOMU:
                    case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_SLEEP:
                    case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_BLIND:
                    case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_CONFUSE:
                    case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_CURSE:
                    case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_ZETSUBO:
                    case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_ABILITYDOWN:
                    case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_ALL_DOWN:
                    case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_KIZETSU:
                        removeState.Add(currentSkillStates[i]);
                        break;
                }
            }
            foreach (var remove in removeState)
            {
                currentSkillStates.Remove(remove);
            }
        }

        public void RemoveGood()
        {
            List<SkillState> removeState = new List<SkillState>();
            // Skills whose states count as good even when their kind lies outside the
            // ABILITYUP..EXCITE range; each is matched against the third '_'-separated part of a
            // state's skillId.
            string[] goodStateSkillType = { "HYOSAIBOHEKI", "RAIGEKIBOHEKI", "SIPPUBOUHEKI", "WANRYOKUZOZO", "TAIRYOKUZOZO", "KENNOZOZO", "SOSOZOZO", "NINTAIZOZO", "KOUNZOZO", };
            // Used as a set; the ContainsKey check keeps a repeated name from throwing on Add.
            Dictionary<string, int> nameSet = new Dictionary<string, int>();
  
            foreach (var type in goodStateSkillType)
            {
                if (!nameSet.ContainsKey(type))
                {
                    nameSet.Add(type, 1);
                }
            }

            for (int i = 0; i < currentSkillStates.Count; ++i)
            {
                DraIkuseiEnums.StatusEffectKind effectKind = currentSkillStates[i].statusEffectKind;

                // Relies on enum order: every kind declared from ABILITYUP to EXCITE inclusive is
                // treated as a buff. The name test in the else branch takes index 2 after
                // splitting the skillId on '_', so any skillId reaching it needs at least three
                // parts or the indexer throws.
                if (effectKind >= DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_ABILITYUP &&
                    effectKind <= DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_EXCITE)
                {
                    removeState.Add(currentSkillStates[i]);
                }
                else if(nameSet.ContainsKey(currentSkillStates[i].skillId.ToString().Split('_')[2]))
                {
                    removeState.Add(currentSkillStates[i]);
                }
            }
            foreach (var remove in removeState)
            {
                currentSkillStates.Remove(remove);
            }
        }

        public CharacterBaseProperty GetBP()
        {
            // Returns the live battle stats, not a copy; changes through it, such as AddCurrentHp
            // in GetAttackResult, alter this combatant directly.
            return battle_property;
        }

        public void CheckIsNeedSkipAction(BattleSystemState state_, string characterName)
        {
            // Only SkipAction is reset here; ForceRandomAction and NoSkill can be set but are not
            // cleared by this method. Nothing is decremented, so calling it does not shorten any
            // ailment.
            SkipAction = false;

            for (int i = 0; i < currentSkillStates.Count; ++i)
            {
                if (currentSkillStates[i].EffectTime > 0)
                {
                    // Reset for each state so one ailment's name is not announced again for the
                    // next state.
                    string effectName = "";
                    switch (currentSkillStates[i].statusEffectKind)
                    {
                        case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_POISON:
                            break;
                        case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_KYOMU:
                            break;
                        case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_ZETSUBO:
                            break;
                        case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_EXCITE:
                            break;
                        case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_SLEEP:
                            effectName = "NAME_003";
                            SkipAction = true;
                            break;
                        case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_KIZETSU:
                            SkipAction = true;
                            state_.host_.battleModal.AddBattleMessage(DataConvertBase<CommonTextManager>.Instance.GetBattleMessage("badstatus_faint").Replace("${target}", characterName));
                            break;
                        case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_CONFUSE:
                            effectName = "NAME_005";
                            ForceRandomAction = true;
                            break;
                        case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_CURSE:
                            effectName = "NAME_006";
                            NoSkill = true;
                            break;
                        case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_BLIND:
                            break;
                        case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_SOKUSHI:
                            break;
                        case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_ABILITYDOWN:
                            break;
                        case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_ALL_DOWN:
                            break;
                    }
                    // SLEEP, CONFUSE and CURSE set a status-name key and share this announcement;
                    // KIZETSU posts its own message in its case.
                    if (effectName.Length > 0)
                    {
                        state_.host_.battleModal.AddBattleMessage(DataConvertBase<CommonTextManager>.Instance.GetBattleMessage("badstatus_succeed").Replace("${target}", characterName).Replace("${badstatus}", DataConvertBase<CommonTextManager>.Instance.GetBattleBadStatus(effectName)));
                    }
                }
            }
        }

        public void DoTurnStartCheck(BattleSystemState state_, string characterName)
        {
            // All three flags are rebuilt from the current states at each turn start.
            SkipAction = false;
            ForceRandomAction = false;
            NoSkill = false;

            for (int i = 0; i < currentSkillStates.Count; ++i)
            {
                if (currentSkillStates[i].EffectTime > 0)
                {
                    switch (currentSkillStates[i].statusEffectKind)
                    {
                        case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_POISON:
                            break;
                        case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_KYOMU:
                            break;
                        case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_BLIND:
                            break;
                        case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_ZETSUBO:
                            break;
                        case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_SOKUSHI:
                            break;
                        case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_ABILITYDOWN:
                            break;
                        case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_ALL_DOWN:
                            break;
                        case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_EXCITE:
                            break;
                        case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_SLEEP:
                            // ダメージを受けていたらスキップ、スリープを解除
                            if (!isOnDamage)
                            {
                                SkipAction = true;
                                state_.host_.battleModal.AddBattleMessage(DataConvertBase<CommonTextManager>.Instance.GetBattleMessage("sleep").Replace("${attacker}", characterName));
                            }
                            // Sleep ticks down here whether or not the sleeper was hit; waking on
                            // damage happens in DoTurnEndCheck. With EffectTime 2 and no hits, the
                            // character skips two turn starts: 2 to 1, then 1 to 0 and removal.
                            currentSkillStates[i].EffectTime -= 1;
                            break;
                        case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_KIZETSU:
                            // Fainting skips the action even if the character was damaged.
                            SkipAction = true;
                            state_.host_.battleModal.AddBattleMessage(DataConvertBase<CommonTextManager>.Instance.GetBattleMessage("battle_faint").Replace("${attacker}", characterName));
                            currentSkillStates[i].EffectTime -= 1;
                            break;
                        case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_CONFUSE:
                            currentSkillStates[i].EffectTime -= 1;
                            state_.host_.battleModal.AddBattleMessage(DataConvertBase<CommonTextManager>.Instance.GetBattleMessage("battle_confusion").Replace("${attacker}", characterName));
                            ForceRandomAction = true;
                            break;
                        case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_CURSE:
                            state_.host_.battleModal.AddBattleMessage(DataConvertBase<CommonTextManager>.Instance.GetBattleMessage("curse").Replace("${attacker}", characterName));
                            currentSkillStates[i].EffectTime -= 1;
                            NoSkill = true;
                            break;
                    }
                }
            }
            // Drops every state whose EffectTime is 0 or less before the ISEI_UP passives are
            // evaluated again.
            currentSkillStates.RemoveAll(item => item.EffectTime <= 0);

            // ISEI_UP passives are evaluated fresh through PassiveSkill at each turn start and
            // their states appended to currentSkillStates.
            if (learnedPassiveSkills.Count > 0)
            {
                foreach (var skill in learnedPassiveSkills)
                {
                    if (skill.m_SkillID.ToString().Contains("ISEI_UP"))
                    {
                        SkillCalculate temp = new SkillCalculate(skill);
                        currentSkillStates.Add(temp.PassiveSkill(this).skillState);
                    }
                }
            }

            // Cleared last, so only damage taken after this point counts for the sleep checks in
            // DoTurnEndCheck and the next DoTurnStartCheck.
            isOnDamage = false;
        }

        public void DoTurnEndCheck(BattleSystemState state_, string characterName, BattleCharacterSlot targetSlot)
        {
            // The gauge grows by 10 at every turn end, capped at 100.
            battle_property.AddKakusei(10);
            // Base recovery is read once; ZETSUBO may scale it inside the loop, and the result is
            // applied after the loop.
            int cpRecover = battle_property.GetCpRecove();

            for (int i = 0; i < currentSkillStates.Count; ++i)
            {
                if (currentSkillStates[i].EffectTime > 0)
                {
                    switch (currentSkillStates[i].statusEffectKind)
                    {
                        // Confusion, curse and KIZETSU skip the decrement below because
                        // DoTurnStartCheck already counts them down. Without these continues they
                        // would lose two turns per round.
                        case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_CONFUSE:
                            continue;
                        case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_CURSE:
                            continue;
                        case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_KIZETSU:
                            continue;
                        // A sleeper hit since the last turn start wakes here. Setting EffectTime
                        // to 0 lets the removal pass catch it; sleep skips the decrement below
                        // because DoTurnStartCheck already counts it down.
                        case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_SLEEP:
                            // ダメージを受けていなかったらスキップ、ダメージを受けていたらスリープ解除
                            if (isOnDamage)
                            {
                                state_.host_.battleModal.AddBattleMessage(DataConvertBase<CommonTextManager>.Instance.GetBattleMessage("badstatus_clear").Replace("${target}", characterName).Replace("${badstatus}", DataConvertBase<CommonTextManager>.Instance.GetBattleBadStatus("NAME_003")));
                                currentSkillStates[i].EffectTime = 0;
                            }
                            continue;
                        case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_EXCITE:
                            state_.host_.battleModal.AddBattleMessage(DataConvertBase<CommonTextManager>.Instance.GetBattleMessage("kyomu_subtraction").Replace("${target}", characterName).Replace("${damage}", (currentSkillStates[i].property_for_Calculate.GetKakusei()).ToString()));
                            // EXCITE and KYOMU add the state's m_kakusei amount to the gauge,
                            // clamped to 0..100.
                            battle_property.AddKakusei(currentSkillStates[i].property_for_Calculate.GetKakusei());
                            break;
                        case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_POISON:
                            // Poison adds the state's stored current-HP value to HP, so it hurts
                            // when that value is negative; the message shows its absolute value
                            // and the clamp stops HP at 0.
                            state_.host_.battleModal.AddBattleMessage(DataConvertBase<CommonTextManager>.Instance.GetBattleMessage("poison_damage").Replace("${target}", characterName).Replace("${damage}", Mathf.Abs(currentSkillStates[i].property_for_Calculate.GetCurrentHp()).ToString()));
                            battle_property.AddCurrentHp(currentSkillStates[i].property_for_Calculate.GetCurrentHp());
                            targetSlot.DoDamageAnimation();
                            break;
                        // Despair multiplies this turn's CP recovery by the state's cpRecover. For
                        // example, 10 × 0 stops recovery entirely. The product is added once,
                        // after all states are read.
                        case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_ZETSUBO:
                            cpRecover *= currentSkillStates[i].property_for_Calculate.GetCpRecove();
                            state_.host_.battleModal.AddBattleMessage(DataConvertBase<CommonTextManager>.Instance.GetBattleMessage("effective_zetsubo").Replace("${target}", characterName));
                            break;
                        case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_KYOMU:
                            state_.host_.battleModal.AddBattleMessage(DataConvertBase<CommonTextManager>.Instance.GetBattleMessage("kyomu_subtraction").Replace("${target}", characterName).Replace("${damage}", Mathf.Abs(currentSkillStates[i].property_for_Calculate.GetKakusei()).ToString()));
                            battle_property.AddKakusei(currentSkillStates[i].property_for_Calculate.GetKakusei());
                            break;
                        case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_BLIND:
                            break;
                        case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_SOKUSHI:
                            break;
                        case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_ABILITYDOWN:
                            break;
                        case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_ALL_DOWN:
                            break;
                    }
                    // States that reached this point without a continue lose one turn here.
                    currentSkillStates[i].EffectTime -= 1;
                }
            }
            // Applied once after all states: with recovery 10 and no ZETSUBO, CP rises by 10,
            // capped at 999.
            battle_property.AddCurrentMp(cpRecover);

            // Expired states are removed. Kinds with a value above 0 other than 8, 9 and 20 get a
            // clear message whose name key comes from the kind's value, lowered by 2 when it is 11
            // or less and zero-padded to three digits: kind 10 gives NAME_008, kind 15 gives
            // NAME_015. Kind 0 and kinds 8, 9 and 20 are removed without a message.
            currentSkillStates.RemoveAll(item =>
            {
                if (item.EffectTime <= 0)
                {
                    int statusEffect = (int)item.statusEffectKind;
                    if (statusEffect > 0)
                    {
                        if (statusEffect == 8 ||
                            statusEffect == 9 ||
                            statusEffect == 20)
                        {
                            return true;
                        }
                        else
                        {
                            if (statusEffect <= 11)
                            {
                                statusEffect -= 2;
                            }

                            state_.host_.battleModal.AddBattleMessage(DataConvertBase<CommonTextManager>.Instance.GetBattleMessage("strong_badstatus_clear").Replace("${target}", characterName).Replace("${badstatus}", DataConvertBase<CommonTextManager>.Instance.GetBattleBadStatus("NAME_" + statusEffect.ToString().PadLeft(3, '0'))));
                        }
                    }
                    return true;
                }
                return false;
            });
        }

    }

    /// <summary>
    /// One effect produced by a skill: deltas applied through CharacterBaseProperty, damage
    /// multipliers and decreases, a status kind with its remaining turns, and flags for reflection,
    /// status guard and gauge mode read by SkillCalculate.
    /// </summary>
    [System.Serializable]
    public class SkillState
    {
        public DraIkuseiEnums.SkillId skillId;

        /// <summary>
        /// Deltas read by GetCurrentSkillEffect_Status and the passive sum; poison and gauge
        /// effects also read their per-turn amounts from here.
        /// </summary>
        public CharacterBaseProperty property_for_Calculate = new CharacterBaseProperty();

        public float StrPower;
        public float CriticalPower;

        public float Normal_STRINT_Power;
        public float Skill_STRINT_Power;
        public float ICE_STRINT_Power;
        public float THUNDER_STRINT_Power;
        public float WIND_STRINT_Power;
        public float All_STRINT_Power;

        public float AccuracyDown;

        public float BadStateGardRate;

        public float NormalDamageDecrease;
        public float CHOBOUGYODamageDecrease;
        public float ICE_DamageDecrease;
        public float THUNDER_DamageDecrease;
        public float WIND_DamageDecrease;

        /// <summary>
        /// When set, GetMIGAWARI_Character returns this combatant, and ActiveSkill sends hits to it
        /// while it has HP.
        /// </summary>
        public BattleProperty MIGAWARI_Character = null;
        public DraIkuseiEnums.EffectRemove effectRemove;

        public DraIkuseiEnums.StatusEffectKind statusEffectKind;
        /// <summary>
        /// Remaining turns; the turn checks decrement it and drop the state at 0 or below. The flag
        /// checks in SkillCalculate also require it to be above 0.
        /// </summary>
        public int EffectTime;

        public bool IsWeakAttack;

        public bool BadStateGard;

        public bool Mahohansya;

        public bool CallHelp;

        public bool IsOnKakuseiMode;
        /// <summary>
        /// Index into the three-entry rate arrays in SkillCalculate, so it must be 0, 1 or 2 while
        /// IsOnKakuseiMode is set.
        /// </summary>
        public int kakuseiMode;
        public float DrapRate;

        /// <summary>
        /// Adds another state's damage multipliers and decreases into this one; deltas, flags,
        /// status kind, EffectTime and DrapRate are not combined.
        /// </summary>
        public void AddForDamageCalculate(SkillState state)
        {
            StrPower += state.StrPower;
            CriticalPower += state.CriticalPower;

            Normal_STRINT_Power += state.Normal_STRINT_Power;
            Skill_STRINT_Power += state.Skill_STRINT_Power;
            ICE_STRINT_Power += state.ICE_STRINT_Power;
            THUNDER_STRINT_Power += state.THUNDER_STRINT_Power;
            WIND_STRINT_Power += state.WIND_STRINT_Power;
            All_STRINT_Power += state.All_STRINT_Power;

            AccuracyDown += state.AccuracyDown;

            BadStateGardRate += state.BadStateGardRate;

            NormalDamageDecrease += state.NormalDamageDecrease;
            CHOBOUGYODamageDecrease += state.CHOBOUGYODamageDecrease;
            ICE_DamageDecrease += state.ICE_DamageDecrease;
            THUNDER_DamageDecrease += state.THUNDER_DamageDecrease;
            WIND_DamageDecrease += state.WIND_DamageDecrease;
        }
    }

    public partial class SkillCalculate
    {
        /// <summary>
        /// Name-to-value maps filled by the constructor for each instance; the WeakAttack parser
        /// looks status kinds up here.
        /// </summary>
        private Dictionary<string, DraIkuseiEnums.StatusEffectKind> effectKindCache = new Dictionary<string, DraIkuseiEnums.StatusEffectKind>();
        private Dictionary<string, DraIkuseiEnums.EffectRemove> effectRemoveCache = new Dictionary<string, DraIkuseiEnums.EffectRemove>();


        /// <summary>
        /// Skill formula text made of clauses separated by '/', each parsed by DoCalculateResult;
        /// it stays empty for a normal attack.
        /// </summary>
        public string Operation = "";

        public BattleProperty host_Property;
        public BattleProperty target_Property;

        public DraCharacterSkill.CharacterSkillBase SkillBase;

        /// <summary>
        /// Damage parts; GetAttackResult treats a positive total as a damaging action and subtracts
        /// their sum from the target's HP.
        /// </summary>
        public int NormalDamage;
        public int CriticalDamage;
        public int MagicDamage;
        public int HpRecover;
        public int MpRecover;

        public SkillState skillState;

        private List<string> otherMethod = new List<string>();

        /// <summary>
        /// Each enum name is mapped to its position cast to the enum, which matches its real value
        /// only while members run 0, 1, 2 and so on in declaration order. For a skill, the data row
        /// is looked up and &lt;value1&gt; and &lt;value2&gt; in Operation are replaced by its
        /// m_Value_1 and m_Value_2; a null skill gets a plain physical SkillBase and no Operation.
        /// </summary>
        public SkillCalculate(DraCharacterSkill.SkillNamePack skillInfo)
        {
            int i = 0;
            foreach (var kind in System.Enum.GetNames(typeof(DraIkuseiEnums.StatusEffectKind)))
            {
                effectKindCache.Add(kind.Replace("STATUS_EFFECT_KIND_ID_", ""), (DraIkuseiEnums.StatusEffectKind)i);
                ++i;
            }

            i = 0;
            foreach (var kind in System.Enum.GetNames(typeof(DraIkuseiEnums.EffectRemove)))
            {
                effectRemoveCache.Add(kind, (DraIkuseiEnums.EffectRemove)i);
                ++i;
            }

            otherMethod = new List<string>() { "", };

            skillState = new SkillState();

            if (skillInfo != null)
            {
                SkillBase = DataConvertBase<SkillDataManager>.Instance.GetSkillBySkillId(skillInfo.m_SkillID);
                Operation = skillInfo.Operation;
                if (Operation.Contains("<value1>"))
                {
                    Operation = Operation.Replace("<value1>", SkillBase.m_Value_1.ToString());
                }
                if (Operation.Contains("<value2>"))
                {
                    Operation = Operation.Replace("<value2>", SkillBase.m_Value_2.ToString());
                }
            }
            else
            {
                SkillBase = new DraCharacterSkill.CharacterSkillBase();
                SkillBase.m_Attribute = DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_PHYSIC;
            }

            // skillState carries the skill's id so AddNewSkillState can replace an earlier state
            // from the same skill.
            skillState.skillId = SkillBase.m_SkillID;
        }

        public SkillCalculate ActiveSkill(BattleProperty target, BattleProperty newHost)
        {
            // Both sides are held by reference, so the results written later land on the live
            // combatants.
            host_Property = newHost;
            target_Property = target;

            // A substitute takes the hit only while its battle HP is above 0; a fallen substitute
            // leaves the original target in place.
            BattleProperty migawariPerformer = target.GetMIGAWARI_Character();
            if (migawariPerformer != null && migawariPerformer.GetBP().GetCurrentHp() > 0)
            {
                target_Property = migawariPerformer;
            }

            DoCalculateResult();
            return this;
        }

        public SkillCalculate PassiveSkill(BattleProperty newHost)
        {
            // Passive evaluation has no target; only the host is set before the Operation is
            // parsed.
            host_Property = newHost;
            DoCalculateResult();
            return this;
        }

        public void DoCalculateResult()
        {
            // An empty Operation leaves nothing to parse, as for a normal attack.
            if (Operation.Length < 1)
                return;

            UnityEngine.Debug.Log(Operation);

            if (Operation.Contains('/'))
            {
                string[] CalculateMethodSentences = Operation.Split('/');
                for (int i = 0; i < CalculateMethodSentences.Length; ++i)
                {
                    UnityEngine.Debug.Log(CalculateMethodSentences[i]);
                    if (CalculateMethodSentences[i].Contains("Request"))
                    {
                        // A Request clause ending in FULLHP stops parsing when the host's current
                        // HP is below its maximum: at 80 of 100 HP every later clause is skipped,
                        // while earlier clauses have already been applied.
                        if (CalculateMethodSentences[i].Split('_').Last() == "FULLHP" && host_Property.GetBP().GetHp() != host_Property.GetBP().GetCurrentHp())
                        {
                            return;
                        }
                    }
                    else if (CalculateMethodSentences[i].Contains("WeakAttack"))
                    {
                        // Expected shape is "...=<chance>...=Set_<KIND>". The chance is compared
                        // against a 0..1 roll, so 0.3 means 30%. KIND must match an enum name
                        // without the STATUS_EFFECT_KIND_ID_ prefix, or the lookup throws.
                        // float.Parse reads '.' as the decimal separator on every device.
                        string[] sentences = CalculateMethodSentences[i].Split('=');
                        float tryValue = float.Parse(sentences[1].Replace("Return_Int", ""), System.Globalization.CultureInfo.InvariantCulture);
                        if (Random.Range(0.0f, 1.0f) < tryValue)
                        {
                            // A failed roll leaves statusEffectKind as it was.
                            this.skillState.statusEffectKind = effectKindCache[sentences.Last().Replace("Set_", "")];

                        }
                    }
                    else if (CalculateMethodSentences[i].Contains("AttackTimes"))
                    {
                        // AttackTimes clauses are passed over here.
                        continue;
                    }
                    else if (CalculateMethodSentences[i].Contains("EffectTime"))
                    {
                        // The text after the last '=' is the duration in turns; int.Parse throws
                        // if it is not an integer.
                        this.skillState.EffectTime = int.Parse(CalculateMethodSentences[i].Split('=').Last());
                    }
                    else
                    {
                        CheckMethod(CalculateMethodSentences[i]);
                    }
                }
            }
            else
            {
                // A lone clause is only checked for EffectTime; anything else, including Request
                // or WeakAttack text, goes straight to CheckMethod.
                if (Operation.Contains("EffectTime"))
                {
                    this.skillState.EffectTime = int.Parse(Operation.Split('=').Last());
                }
                else
                {
                    CheckMethod(Operation);
                }
            }
        }

        public void NormalAttake()
        {
            bool isCritical = false;
            // A target with exactly 0 luck is always hit critically; otherwise the critical rate
            // is rolled against 0..99.
            if (target_Property.GetBP().GetLck() == 0)
            {
                isCritical = true;
            }
            else if (Random.Range(0, 100) < host_Property.GetBP().GetCriticalRate(target_Property.GetBP().GetLck()))
            {
                isCritical = true;
            }

            CharacterBaseProperty hostAddProperty = host_Property.GetCurrentSkillEffect_Status();
            CharacterBaseProperty targetAddProperty = target_Property.GetCurrentSkillEffect_Status();

            // Strength and vitality include the current states' deltas, floored at 0 so a heavy
            // debuff cannot turn them negative.
            int calculateHostStr = Mathf.Max(host_Property.GetBP().GetStr() + hostAddProperty.GetStr(), 0);
            int calculateTargetVit = Mathf.Max(target_Property.GetBP().GetVit() + targetAddProperty.GetVit(), 0);

            // Only one of CriticalDamage and NormalDamage is set, with a skill power of 1.
            if (isCritical)
            {
                CriticalDamage = DamageCalculate(host_Property, target_Property, calculateHostStr, 1f, calculateTargetVit, isCritical);
            }
            else
            {
                NormalDamage = DamageCalculate(host_Property, target_Property, calculateHostStr, 1f, calculateTargetVit, isCritical);
            }
        }

        public BattleSkillCalculateResult GetAttackResult()
        {
            BattleSkillCalculateResult result = new BattleSkillCalculateResult { };

            // Both checks read the final target, so a substitute's reflection or guard applies
            // instead of the original's.
            bool isOnMahohansya = CheckIsOnMahohansya(target_Property);
            bool isOnBadStateGard = CheckIsOnBadStateGard(target_Property);

            switch (SkillBase.m_Attribute)
            {
                case DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_BAD_STATUS:
                    // Host gauge mode 0, 1 or 2 multiplies the success chance by 1.0, 1.4 or 2.0.
                    float[] kakuseiModeRate = new float[3] { 1.0f, 1.4f, 2.0f, };
                    int tempRate = host_Property.GetBP().GetBadStateSkillSuccessRate(target_Property.GetBP().GetEnd());
                    // Example: m_int 60 against endurance 30 gives 80; a passive guard rate of
                    // 0.25 makes 60; gauge mode 1 makes 84, so the 0..99 roll succeeds 84% of the
                    // time.
                    tempRate = (int)(tempRate * (1.0f - target_Property.passiveSkillCalculate.BadStateGardRate) * kakuseiModeRate[CheckIsOnKakuseiMode(host_Property)]);
                    result.AttackResult = Random.Range(0, 100) < tempRate;

                    //状態異常耐性を参照し
                    
                    if (target_Property.BattleSlot.CharacterGroup == TurnSet.ENEMY)
                    {
                        // For enemy targets, a resistance value of 0 or less for this status
                        // forces failure; a status missing from the table does not.
                        EnemyTable.EnemyList target = DataConvertBase<EnemyDataManager>.Instance.GetEnemyByAnyID(target_Property.BattleSlot.EnemyData.id);
                        if (!GetEnemyBadState_Resistance(target, this.skillState.statusEffectKind)) 
                        {
                            result.AttackResult = false;
                        }
                    }

                    // An active status guard on the target blocks the status regardless of the
                    // roll.
                    if (isOnBadStateGard)
                    {
                        result.AttackResult = false;
                    }
                    
                    if (result.AttackResult)
                    {
                        // A reflecting target sends the status back onto the caster.
                        if (!isOnMahohansya)
                        {
                            target_Property.AddNewSkillState(skillState);
                        }
                        else
                        {
                            host_Property.AddNewSkillState(skillState);
                        }
                    }
                    break;
                case DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_STATUS_CHANGE:
                    // Status-change skills always succeed, and their state goes to the final
                    // target.
                    result.AttackResult = true;
                    target_Property.AddNewSkillState(skillState);
                    break;
                default:
                    // A positive damage total takes the hit-roll path; otherwise the action cannot
                    // miss and only instant death does anything.
                    if (NormalDamage + MagicDamage + CriticalDamage > 0)
                    {
                        // Hit roll: accuracy 95 hits on rolls 0..94.
                        int hostResultAccuracy = host_Property.GetBP().GetCalculateAccuracyRate(target_Property.GetBP().GetAgi());

                        // Any BLIND state on the attacker, whatever its EffectTime, switches to
                        // the tenth-strength accuracy.
                        if (host_Property.currentSkillStates.Where(item => item.statusEffectKind == DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_BLIND).Count() > 0)
                        {
                            hostResultAccuracy = host_Property.GetBP().GetOnBlindStateAccuracyRate(target_Property.GetBP().GetAgi());
                        }

                        int rangeJudge = Random.Range(0, 100);
                        UnityEngine.Debug.Log("AttackSuccessRate => " + hostResultAccuracy + " || Get Rate => " + rangeJudge);
                        result.AttackResult = rangeJudge < hostResultAccuracy;

                        // Criticals, SIPPUKEN skills and any magic damage always land, overriding
                        // a missed roll.
                        if (CriticalDamage > 0)
                        {
                            result.isCriticalDamage = true;
                            result.AttackResult = true;
                        }

                        switch (SkillBase.m_BehaviorType)
                        {
                            case DraIkuseiEnums.SkillBehaviorType.SKILL_BEHAVIOR_SIPPUKEN:
                                result.AttackResult = true;
                                break;
                        }

                        if (MagicDamage > 0)
                        {
                            result.AttackResult = true;
                        }

                        if (result.AttackResult)
                        {
                            UnityEngine.Debug.Log("Damage !!! => " + (NormalDamage + MagicDamage + CriticalDamage));
                            //２戦法ためは自身の掛けたバフが直後に被ダメでなぜか解除されるため、
                            //追加効果が起死回生のみ、自身の場合は、DOwithTがない
                            //該当項目を無効化することで対策
                            if (isOnMahohansya && (MagicDamage > 0))
                            {
                                // Reflected magic hurts the caster with the magic part only. When
                                // the caster is a player, a KIZETSU rider is set to NONE before
                                // the state is stored.
                                if (host_Property.BattleSlot.CharacterGroup == TurnSet.PLAYER && skillState.statusEffectKind == DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_KIZETSU)
                                {
                                    skillState.statusEffectKind = DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_NONE;
                                }

                                UnityEngine.Debug.Log("CurrentHp:" + host_Property.GetBP().GetCurrentHp());
                                host_Property.GetBP().AddCurrentHp(-MagicDamage);
                                UnityEngine.Debug.Log("After CurrentHp:" + host_Property.GetBP().GetCurrentHp());
                            }
                            else
                            {
                                // Against an enemy, a KIZETSU rider is kept only when the enemy's
                                // resistance for this skill's attribute is exactly 2; any other
                                // value sets it to NONE.
                                if (target_Property.BattleSlot.CharacterGroup == TurnSet.ENEMY && skillState.statusEffectKind == DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_KIZETSU)
                                {
                                    EnemyTable.EnemyList target = DataConvertBase<EnemyDataManager>.Instance.GetEnemyByAnyID(target_Property.BattleSlot.EnemyData.id);
                                    if (GetEnemyAttribute_Resistance(target,this.SkillBase.m_Attribute) != 2f)
                                    {
                                        skillState.statusEffectKind = DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_NONE;
                                    }
                                }

                                UnityEngine.Debug.Log("CurrentHp:" + target_Property.GetBP().GetCurrentHp());
                                // All three damage parts are subtracted together and HP is clamped
                                // at 0; the flag set next lets the sleep checks wake the target.
                                target_Property.GetBP().AddCurrentHp(-(NormalDamage + MagicDamage + CriticalDamage));
                                UnityEngine.Debug.Log("After CurrentHp:" + target_Property.GetBP().GetCurrentHp());

                                target_Property.isOnDamage = true;
                            }
                        }
                        // The state is stored on the target whether or not the attack hit,
                        // replacing any earlier state with the same skillId.
                        target_Property.AddNewSkillState(skillState);
                    }
                    else
                    {
                        result.AttackResult = true;
                        switch (skillState.statusEffectKind)
                        {
                            case DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_SOKUSHI:
                                //残虐特性持ってる子には、状態異常無効が掛けられるので即死しない
                                if (target_Property.BattleSlot.CharacterGroup == TurnSet.ENEMY)
                                {
                                    // On enemies, instant death needs a positive resistance entry
                                    // for SOKUSHI; otherwise it fails, and the inner break leaves
                                    // the switch.
                                    EnemyTable.EnemyList target = DataConvertBase<EnemyDataManager>.Instance.GetEnemyByAnyID(target_Property.BattleSlot.EnemyData.id);
                                    if (!GetEnemyBadState_Resistance(target, DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_SOKUSHI))
                                    {
                                        result.AttackResult = false;
                                        break;
                                    }
                                }

                                // 即死
                                NormalDamage = target_Property.GetBP().GetCurrentHp();
                                // NormalDamage records the HP removed, which is the target's whole
                                // current HP.
                                target_Property.GetBP().AddCurrentHp(-NormalDamage);
                                break;
                        }
                    }
                    break;
            }

            // The returned copies keep current HP and share the live skill-state lists.
            result.CalculateResult = this;
            result.HostNewProperty = new BattleProperty(host_Property, false);
            result.TargetNewProperty = new BattleProperty(target_Property, false);

            return result;
        }

        public void ShowOperationMethod()
        {
            Debug.Log(Operation);
        }

        #region// 攻撃計算

        /// <summary>
        /// Picks the modifier matching the skill's attribute: for ICE, THUNDER and WIND the
        /// element's power plus All_STRINT_Power, or the element's decrease; for PHYSIC the Normal
        /// values; any other attribute gives 0.
        /// </summary>
        private float CheckSkillType(DraIkuseiEnums.SkillAttribute skillType, SkillState currentState, bool isGetPower = true)
        {
            if (isGetPower)
            {
                Debug.Log("ICE Power :" + currentState.ICE_STRINT_Power + currentState.All_STRINT_Power);
                Debug.Log("THUNDER Power :" + currentState.THUNDER_STRINT_Power + currentState.All_STRINT_Power);
                Debug.Log("WIND Power :" + currentState.WIND_STRINT_Power + currentState.All_STRINT_Power);
                Debug.Log("Normal Power :" + currentState.Normal_STRINT_Power);
            }
            else
            {
                Debug.Log("ICE DamageDecrease :" + currentState.ICE_DamageDecrease);
                Debug.Log("THUNDER DamageDecrease :" + currentState.THUNDER_DamageDecrease);
                Debug.Log("WIND DamageDecrease :" + currentState.WIND_DamageDecrease);
                Debug.Log("Normal DamageDecrease :" + currentState.NormalDamageDecrease);
                Debug.Log("CHOBOUGYO DamageDecrease :" + currentState.CHOBOUGYODamageDecrease);
            }


            switch (skillType)
            {
                case DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_ICE:
                    if (isGetPower)
                    {
                        return currentState.ICE_STRINT_Power + currentState.All_STRINT_Power;
                    }
                    else
                    {
                        return currentState.ICE_DamageDecrease;
                    }
                case DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_THUNDER:
                    if (isGetPower)
                    {
                        return currentState.THUNDER_STRINT_Power + currentState.All_STRINT_Power;
                    }
                    else
                    {
                        return currentState.THUNDER_DamageDecrease;
                    }
                case DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_WIND:
                    if (isGetPower)
                    {
                        return currentState.WIND_STRINT_Power + currentState.All_STRINT_Power;
                    }
                    else
                    {
                        return currentState.WIND_DamageDecrease;
                    }
                case DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_PHYSIC:
                    if (isGetPower)
                    {
                        return currentState.Normal_STRINT_Power;
                    }
                    else
                    {
                        return currentState.NormalDamageDecrease;
                    }
                default:
                    return 0.0f;
            }
        }

        //このスキルのタイプに対する、耐性(ダメージ補正率)
        private float GetEnemyAttribute_Resistance(EnemyTable.EnemyList enemyData, DraIkuseiEnums.SkillAttribute skillType)
        {
            // Damage multiplier for the skill's attribute; a missing entry logs a warning and
            // counts as 1, which leaves damage unchanged.
            if (enemyData.m_Attribute_Resistance.ContainsKey(skillType))
            {
                return enemyData.m_Attribute_Resistance[skillType];
            }
            Debug.LogWarning("！！未知属性！！" + skillType.ToString() + " から　耐性=1　で返す");
            return 1f;
        }

        //この状態異常に対する、耐性
        private bool GetEnemyBadState_Resistance(EnemyTable.EnemyList enemyData, DraIkuseiEnums.StatusEffectKind effectKind)
        {
            // Returns whether the status can land: a positive table value means yes, 0 or less
            // means no, and a missing entry also means yes after a warning.
            if (enemyData.m_Effect_Status_Resistance.ContainsKey(effectKind))
            {
                if (enemyData.m_Effect_Status_Resistance[effectKind] > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            Debug.LogWarning("！！未知状態！！" + effectKind.ToString() + " から　掛かれるため　1　で返す");
            return true;
        }

        /// <summary>
        /// Damage for one hit. Both sides' gauge modes index three-entry tables, attack 1.0/1.4/2.0
        /// and defence 1.0/0.5/0.1, so modes must stay in 0..2. Power comes from the host's passive
        /// sum and timed states; defence from the target's timed states and, for enemies, the
        /// attribute resistance table. The result is at least 1.
        /// </summary>
        private int DamageCalculate(BattleProperty attacker, BattleProperty target, int attacker_atk, float skillPower, int target_def, bool isCriticalDamage)
        {
            int currentDamage = 0;

            float[] kakuseiModeRate = new float[3] { 1.0f, 1.4f, 2.0f, };
            float[] defKakuseiModeRate = new float[3] { 1.0f, 0.5f, 0.1f, };


            float attacker_Kakusei_atk_Power = kakuseiModeRate[CheckIsOnKakuseiMode(attacker)];
            float target_Kakusei_def_Power = defKakuseiModeRate[CheckIsOnKakuseiMode(target)];

            // Passive multipliers come from the host's aggregate; any a passive never set is 0 and
            // is replaced by 1 further down.
            float normalAttackPower = host_Property.passiveSkillCalculate.StrPower;
            float criticalAttackPower = host_Property.passiveSkillCalculate.CriticalPower;
            float attaterPower = CheckSkillType(SkillBase.m_Attribute, host_Property.passiveSkillCalculate);

            // Power from the host's timed states is added to the passive power before the zero
            // check.
            float temp_attaterPower = CheckSkillType(SkillBase.m_Attribute, host_Property.GetCurrentSkillEffect_ForDamageCalculate());
            attaterPower += temp_attaterPower;

            CharacterPropertyBase.SkillState target_currentSkillState = target_Property.GetCurrentSkillEffect_ForDamageCalculate();
            float target_has_CHOBOUGYO = target_currentSkillState.CHOBOUGYODamageDecrease;
            // The target's elemental decrease plus CHOBOUGYO is subtracted from 1 and floored at
            // 0: decreases of 0.2 and 0.1 give 0.7.
            float target_elements_Def = Mathf.Max(1 - (CheckSkillType(SkillBase.m_Attribute, target_currentSkillState, false) + target_has_CHOBOUGYO), 0.0f);

            float target_elements_Resistance = 1;
            
            if (target_Property.BattleSlot.CharacterGroup == TurnSet.ENEMY)
            {
                EnemyTable.EnemyList enemyData;
                // Enemy ids of 1000 and above are looked up with GetIkuseienemyByID, smaller ids
                // with GetEnemyByID.
                if (target_Property.BattleSlot.EnemyData.id >= 1000)
                {
                    enemyData = DataConvertBase<EnemyDataManager>.Instance.GetIkuseienemyByID(target_Property.BattleSlot.EnemyData.id);
                }
                else
                {
                    enemyData = DataConvertBase<EnemyDataManager>.Instance.GetEnemyByID(target_Property.BattleSlot.EnemyData.id);
                }
                target_elements_Resistance = GetEnemyAttribute_Resistance(enemyData, this.SkillBase.m_Attribute);
            }

            // A multiplier of 0 is replaced by 1, so a modifier nothing has set leaves damage
            // unchanged instead of zeroing it.
            if (normalAttackPower == 0)
            {
                normalAttackPower = 1;
            }
            if (criticalAttackPower == 0)
            {
                criticalAttackPower = 1;
            }

            if(attaterPower == 0)
            {
                attaterPower = 1;
            }

            if (target_Kakusei_def_Power == 0)
            {
                target_Kakusei_def_Power = 1;
            }

            if (target_elements_Def == 0)
            {
                target_elements_Def = 1;
            }

            Debug.Log("normalAttackPower:" + normalAttackPower);
            Debug.Log("criticalAttackPower:" + criticalAttackPower);
            Debug.Log("attaterPower:" + attaterPower);
            Debug.Log("target_Kakusei_def_Power:" + target_Kakusei_def_Power);
            Debug.Log("target_elements_Def:" + target_elements_Def);
            Debug.Log("target_has_CHOBOUGYO:" + target_has_CHOBOUGYO);
            Debug.Log("target_elements_Resistance:" + target_elements_Resistance);



            // Critical path: target defence, its gauge mode and its elemental decrease are not
            // applied; only CHOBOUGYO reduces the result. Example: attack 100, critical power 1
            // and a roll of 1.0 give 180; gauge mode 2 doubles it to 360; CHOBOUGYO 0.5 halves
            // that to 180.
            if (isCriticalDamage)
            {
                currentDamage = (int)(attacker.GetBP().GetCalculateCriticalDamage((int)((float)attacker_atk * criticalAttackPower)) * skillPower);
                Debug.Log(string.Format("[Critical] Atk{0} Def{1} Damage{2}", (float)attacker_atk * criticalAttackPower, target_def, currentDamage));
                Debug.Log(string.Format("CriticalDamage{0}", currentDamage));
                currentDamage = (int)(currentDamage * attacker_Kakusei_atk_Power * target_elements_Resistance);
                Debug.Log(string.Format("Final Damage{0}  [Kakusei Power]", currentDamage));
                if (target_has_CHOBOUGYO > 0)
                {
                    currentDamage = (int)((float)currentDamage * Mathf.Max(1 - target_has_CHOBOUGYO, 0.0f));
                }
            }
            else
            {
                // Normal path: attack is scaled by attribute power and passive strength power,
                // reduced by half the defence, then multiplied by the gauge rates, elemental
                // decrease and resistance. Attack 100 against defence 100 with a roll of 1.0 gives
                // 50; a target in gauge mode 1 halves it to 25; a decrease of 0.2 leaves 20.
                currentDamage = (int)(attacker.GetBP().GetCalculateAtk((int)((float)attacker_atk * attaterPower * normalAttackPower), target_def) * skillPower);
                Debug.Log(string.Format("[Normal] Atk{0} Def{1} Result{2} Damage{3}", (float)attacker_atk * attaterPower * normalAttackPower, target_def, attacker.GetBP().GetCalculateAtk(attacker_atk, target_def) * skillPower, currentDamage));
                currentDamage = (int)((float)currentDamage * attacker_Kakusei_atk_Power * target_Kakusei_def_Power * target_elements_Def * target_elements_Resistance);  //SOSOZO->DAMAGEDEC 
                Debug.Log(string.Format("Final Damage{0} [Kakusei Power][Kakusei Enemy Def, DecreasePower, elements_Resistance]", currentDamage));
            }

            // Every computed hit deals at least 1, so an attack that reaches here always counts as
            // damaging in GetAttackResult.
            return Mathf.Max(currentDamage, 1);
        }

        private int CheckIsOnKakuseiMode(BattleProperty property)
        {
            // The first gauge state with turns left wins; 0 means no gauge mode.
            foreach (var skillState in property.currentSkillStates)
            {
                if (skillState.IsOnKakuseiMode && skillState.EffectTime > 0)
                {
                    return skillState.kakuseiMode;
                }
            }

            return 0;
        }

        private bool CheckIsOnMahohansya(BattleProperty property)
        {
            // Reflection counts only while its state has turns left.
            foreach (var skillState in property.currentSkillStates)
            {
                if (skillState.Mahohansya && skillState.EffectTime > 0)
                {
                    return true;
                }
            }

            return false;
        }

        private bool CheckIsOnBadStateGard(BattleProperty property)
        {
            // The status guard likewise counts only while its state has turns left.
            foreach (var skillState in property.currentSkillStates)
            {
                if (skillState.BadStateGard && skillState.EffectTime > 0)
                {
                    return true;
                }
            }

            return false;
        }

        #endregion
    }


    /// <summary>
    /// Inclination, growth type and base stats of a character, with JSON save and load of the
    /// stats.
    /// </summary>
    public class CharacterSimplePropertyPack
    {
         public DraIkuseiEnums.InclinationType InclinationType;
         public DraIkuseiEnums.GrowType GrowType;

         public CharacterBaseProperty BaseProperty;


         public CharacterSimplePropertyPack()
         {
             // Defaults when nothing is given: Sports inclination, agility growth and all stats 0.
             InclinationType = DraIkuseiEnums.InclinationType.Sports;
             GrowType = DraIkuseiEnums.GrowType.GROW_TYPE_AGILITY;
            BaseProperty = new CharacterBaseProperty();
         }

         public CharacterSimplePropertyPack(DraIkuseiEnums.InclinationType inclinationType, DraIkuseiEnums.GrowType growType, CharacterBaseProperty newBaseProperty = null)
         {
             InclinationType = inclinationType;
             GrowType = growType;

            BaseProperty = new CharacterBaseProperty();

            // Without stats, the growth table for growType is read at index 1 and copied in with
            // HP full and experience 0; given stats are kept by reference, replacing the fresh
            // instance.
            if (newBaseProperty == null)
             {
                 BaseProperty.Set(DataConvertBase<CharacterDataManager>.Instance.GetGrowthTableByGrowType(growType)[1]);
             }
             else
             {
                 BaseProperty = newBaseProperty;
             }
         }

         public void LoadSimplePropertyPackByXlsData()
         {
             // Replaces the block with a zeroed one.
             BaseProperty = new CharacterBaseProperty();
         }
          
          public void Set(CharacterBaseProperty targetProperty)
          {
              // Copies into the existing block, refilling current HP and zeroing experience.
              BaseProperty.Set(targetProperty);
          }
      


        public string CreateSaveData()
         {
             string result = "";
             // JSON of the stat block only; inclination and growth type are not included.
             result = BaseProperty.ToJSON();
             return result;
         }

         public void LoadData(string data)
         {
             // Because Set resets m_exp to 0 and refills current HP, the loaded block keeps the
             // saved stats but not experience or damage.
             var load = JsonUtility.FromJson<CharacterBaseProperty>(data);
             BaseProperty.Set(load);
         }

    }
}
