/*
 * Splits one downloaded sheet export into a skill table and a status-effect table, and turns their
 * CSV rows into CharacterSkillBase and StatusEffectBase records kept in two dictionaries.
 * DataConvertBase queues LoadData at Awake, and the text returns through AfterDownload to
 * DataProcess. DataProcess routes each segment by downloadIndex to setUpSkillData or
 * setUpStatusEffectData. Both row parsers carry values from each level-1 row forward to the rows
 * that follow, and read text columns with the string-to-enum converters at the end. The query
 * methods only read the filled dictionaries, so they see nothing until parsing has run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DraIkuseiEnums;
using DraCharacterSkill;

public class SkillDataManager : DataConvertBase<SkillDataManager>
{
    //Get the Skill List cache.
    Dictionary<SkillId, CharacterSkillBase> SkillDictionary = new Dictionary<SkillId, CharacterSkillBase>();
    /// <summary>
    /// Keyed by the integer in column 0 of the status-effect table, one entry per row.
    /// </summary>
    Dictionary<int, StatusEffectBase> StatusEffectDictionary = new Dictionary<int, StatusEffectBase>();

    /// <summary>
    /// When true, every parsed skill and status record calls ShowData as it is built.
    /// </summary>
    public bool useLog;
    protected const string dataLink = "YOUR_SKILL_SHEET_ID";
    /// <summary>
    /// Number of the segment being parsed: 0 is the skill table, 1 the status-effect table. It
    /// advances once per segment and is not reset here, so numbering continues across later
    /// DataProcess calls.
    /// </summary>
    public int downloadIndex = 0;

    public List<SkillId> GetActiveSkillIDList()
    {
        // Returns a new list of every loaded id, one per level row, in the dictionary's
        // enumeration order.
        return SkillDictionary.Keys.ToList();
    }
    /// <summary>
    /// Get Skill by SkillID Enum...
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public CharacterSkillBase GetSkillBySkillId(SkillId id)
    {
        // Throws KeyNotFoundException for an id that was not loaded.
        return SkillDictionary[id];
    }
    /// <summary>
    /// Get Skil Group circulate of group id...
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public List<CharacterSkillBase> GetSkillGroupByGroupId(int id)
    {
        // GroupId is counted up from 1 at each level-1 row in sheet order, so a group is a level-1
        // row plus the rows after it up to the next level-1 row.
        return SkillDictionary.Values.ToList().FindAll(item => item.GroupId == id);
    }

    /// <summary>
    /// Return all status effects of a type.
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public List<StatusEffectBase> GetStatusEffectByType(StatusEffectKind type)
    {
        // On StatusEffectBase, m_SkillID holds the StatusEffectKind, so this returns every level
        // row of that kind.
        return StatusEffectDictionary.Values.ToArray().Where(item => item.m_SkillID == type).ToList();
    }

    /// <summary>
    /// Splits the skills of one inclination into pages of ten, keyed 0, 1, 2 and so on, in
    /// dictionary enumeration order.
    /// </summary>
    public Dictionary<int, List<CharacterSkillBase>> GetSingleSkillPackByType(SkillInclination skillInclination, bool allSkill = false)
    {
        //Get all Skill by the player action's types.
        List<CharacterSkillBase> forPageSkillList = SkillDictionary.Values.ToList().FindAll(item => item.m_SystemType == skillInclination);

        //Display player skill only...
        if (!allSkill)
        {
            // Rows whose column 16 was 0 are kept only when allSkill is true.
            forPageSkillList.RemoveAll(item => item.m_PlayerEnable == 0);
        }


        Dictionary<int, List<CharacterSkillBase>> SkillPackDictionary = new Dictionary<int, List<CharacterSkillBase>>();
        // Key of the page being filled; it moves on only after a page reaches devideNum entries.
        int index = 0;
        int devideNum = 10;

        for (int i = 0; i < forPageSkillList.Count; i++)
        {
            if (SkillPackDictionary.ContainsKey(index))
            {
                SkillPackDictionary[index].Add(forPageSkillList[i]);
            }
            else
            {
                List<CharacterSkillBase> TList = new List<CharacterSkillBase>();
                TList.Add(forPageSkillList[i]);
                SkillPackDictionary.Add(index, TList);
            }

            // Example: 23 skills give pages 0 and 1 with ten each and page 2 with three. With
            // exactly 20, the index moves to 2 but no page 2 is created, so no empty page appears.
            // An empty list returns an empty dictionary.
            if (SkillPackDictionary[index].Count == devideNum)
                index++;
        }
        return SkillPackDictionary;
    }

    /// <summary>
    /// Same filter as GetSingleSkillPackByType, without the paging.
    /// </summary>
    public List<CharacterSkillBase> GetSingleSkillListByType(SkillInclination skillInclination, bool allSkill = false)
    {
        //Get all Skill by the player action's types.
        List<CharacterSkillBase> forPageSkillList = SkillDictionary.Values.ToList().FindAll(item => item.m_SystemType == skillInclination);

        //Display player skill only...
        if (!allSkill)
        {
            forPageSkillList.RemoveAll(item => item.m_PlayerEnable == 0);
        }

        return forPageSkillList;
    }

    public override IEnumerator LoadData()
    {
        // Differs from the base LoadData only in passing true as the third argument.
        yield return DataDownloader.Downloader(AfterDownload, DataLink, true);
        yield break;
    }

    public override void DataProcess(string data)
    {
        // StringSplitOptions.None keeps empty segments, so each table stays at its position.
        string[] result = data.Split(new string[] { DataDownloader.DetachString }, StringSplitOptions.None);

        // i walks this call's segments while downloadIndex counts segments across calls; the
        // switch uses downloadIndex.
        for (int i = 0; i < result.Length; i++, downloadIndex++)
        {
            string cache = result[i];

            switch (downloadIndex)
            {
                case 0:
                    setUpSkillData(cache);
                    break;
                case 1:
                    setUpStatusEffectData(cache);
                    break;
                // Segments past the second are only logged, not parsed.
                default:
                    Debug.LogWarning("Skill Data Index was Out of range " + downloadIndex);
                    break;
            }
        }
    }

    /// <summary>
    /// Parses the skill table: row 0 is a header, and each kept row becomes one CharacterSkillBase.
    /// Values set by a level-1 row are reused by the rows after it.
    /// </summary>
    private void setUpSkillData(string data)
    {
        string[] result = data.Split(new char[] { '\n' });
        // These locals carry over between rows, so a level-2 row inherits the name, types and
        // texts of the level-1 row above it.
        string name = "";
        string description = "";
        string effectDescription = "";
        string operation = "";
        string effectName = "";
        string seName = "";

        int playerEnable = 0;
        int GroupId = 0;
        SkillInclination playSkillType = SkillInclination.SKILL_INCLINATION_NONE;
        SkillAttribute skillAttribute = SkillAttribute.SKILL_ATTRIBUTE_NONE;
        SkillAIAttribute aiAttribute = SkillAIAttribute.SKILL_AI_ATTRIBUTE_NONE;
        SkillBehaviorType behaviorType = SkillBehaviorType.SKILL_BEHAVIOR_NONE;
        SkillSituation situation = SkillSituation.SKILL_SITUATION_NONE;
        SkillTarget target = SkillTarget.SKILL_TARGET_SELF;

        for (int i = 1; i < result.Length; i++)
        {
            string[] column = result[i].Split(new char[] { ',' });
            // Blank or whitespace-only lines, such as one after a trailing newline, are skipped.
            if (result[i].Trim().Length == 0)
                continue;

            // A row is kept if column 1 or column 7 has text, and column 7 must then hold an
            // integer level.
            if (column[1].Length != 0 || column[7].Length != 0)
            {
                int SkillLevel = int.Parse(column[7]);

                //Level 1 will have all of the data , but level 2 - 10 will be empty.
                if (SkillLevel == 1)
                {
                    // Each level-1 row starts a new group: the first gets GroupId 1, the next 2.
                    GroupId++;
                    //すべて記入されている時！
                    name = column[2];
                    description = column[3];
                    effectDescription = column[8];

                    // Columns 1, 4, 15, 5 and 6 are read through the converters below; unknown
                    // text falls back to their defaults.
                    playSkillType = GetKindByString(column[1]);
                    skillAttribute = GetSkillAttributeByString(column[4]);
                    aiAttribute = GetAIAttributeByString(column[15]);
                    situation = GetSituatuationByString(column[5]);
                    target = GetSkillTargetByString(column[6]);

                    playerEnable = int.Parse(column[16]);
                    operation = column[17];
                    effectName = column[18];
                    seName = column[19];
                    // Column 20 is cast straight from its integer to SkillBehaviorType, without a
                    // range check.
                    behaviorType = (SkillBehaviorType)Int32.Parse(column[20]);
                }
                //Description and Name.

                if (SkillLevel == 10)
                {
                    // A level-10 row may replace the description, effect text, target, effect name
                    // and SE name with its own non-empty cells. The new values stay in the carried
                    // state until the next level-1 row.
                    if (column[3].Length > 0)
                    {
                        description = column[3];
                    }
                    if (column[8].Length > 0)
                    {
                        effectDescription = column[8];
                    }
                    if (column[6].Length > 0)
                    {
                        target = GetSkillTargetByString(column[6]);
                    }

                    if (column[18].Length > 0)
                    {
                        effectName = column[18];
                    }
                    if (column[19].Length > 0)
                    {
                        seName = column[19];
                    }
                }

                // Column 0 holds a number, and Enum.Parse accepts a numeric string, giving the
                // SkillId with that value.
                SkillId IKUSEIName = (SkillId)Enum.Parse(typeof(SkillId), column[0]);
                // Columns 9 to 14 are read per row, not carried. An empty column 9 gives 0 and an
                // empty column 10 gives -1. Column 11 gives 0 when it contains "-", otherwise it
                // must be an integer. m_EffectId and m_SE are always fixed at 0 and "".
                CharacterSkillBase base_1 = new CharacterSkillBase()
                {
                    m_ID = Int32.Parse(column[0]) /*中身が主従スキル番号になった可能性！*/,
                    m_SkillID = IKUSEIName,
                    m_SystemType = playSkillType,
                    m_Attribute = skillAttribute,
                    m_BehaviorType = behaviorType,
                    m_AIAttribute = aiAttribute,
                    m_Situation = situation,
                    m_SkillTarget = target,
                    m_FragmentRed = column[12].Length > 0 ? Int32.Parse(column[12]) : 0,
                    m_FragmentBlue = column[13].Length > 0 ? Int32.Parse(column[13]) : 0,
                    m_FragmentGreen = column[14].Length > 0 ? Int32.Parse(column[14]) : 0,
                    m_Value_1 = column[9].Length > 0 ? float.Parse(column[9], System.Globalization.CultureInfo.InvariantCulture) : 0,
                    m_Value_2 = column[10].Length > 0 ? float.Parse(column[10], System.Globalization.CultureInfo.InvariantCulture) : -1,
                    // 廃止されてる m_Value_3
                    m_EffectId = 0,
                    m_SE = "",
                    m_Level = SkillLevel,
                    //Column[11] is "-" => 攻撃, "-" attack but 攻撃's sp cost is "-"?
                    m_MpCost = column[11].Contains("-") ? 0 : Int32.Parse(column[11]),
                    m_PlayerEnable = playerEnable,
                    m_skillName = name,
                    GroupId = GroupId,
                    m_skillDescription = description,
                    m_effectDescription = effectDescription,
                    Operation = operation,
                    Effect_Name = effectName,
                    Se_Name = seName,
                };

                if (useLog)
                {
                    base_1.ShowData();
                }

                // Dictionary.Add throws ArgumentException if two rows share an id.
                SkillDictionary.Add(IKUSEIName, base_1);
            }
        }
    }

    /// <summary>
    /// Parses the status-effect table with the same header skip and carry-forward scheme as
    /// setUpSkillData.
    /// </summary>
    private void setUpStatusEffectData(string data)
    {
        string[] result = data.Split(new char[] { '\n' });
        string name = "";
        string description = "";
        string effectDescription = "";
        string operation = "";
        int statusTypeId = -1;
        StatusEffectKind StatusEffectKind = StatusEffectKind.STATUS_EFFECT_KIND_ID_NONE;

        for (int i = 1; i < result.Length; i++)
        {
            string[] column = result[i].Split(new char[] { ',' });
            if (result[i].Trim().Length == 0)
                continue;

            // A row is kept if column 1 or column 4 has text; an empty column 4 gives level 0.
            if (column[1].Length != 0 || column[4].Length != 0)
            {
                int statusLevel = column[4].Length > 0 ? Int32.Parse(column[4]) : 0;

                //Level 1 will have all of the data , but level 2 - 10 will be empty.
                if (statusLevel == 1)
                {
                    StatusEffectKind = GetStatusEffectKindByString(column[1]);
                    name = column[1];            //ステータス名
                    description = column[2];     //ステータス効果
                    effectDescription = column[5];//効果説明
                    // An empty column 7 leaves the type id at -1.
                    statusTypeId = column[7].Length > 0 ? Int32.Parse(column[7]) : -1;
                    operation = column[8];       //効果
                }

                StatusEffectBase base_1 = new StatusEffectBase()
                {
                    m_ID = Int32.Parse(column[0]),
                    m_SkillID = StatusEffectKind,
                    m_Value_1 = column[3].Length > 0 ? float.Parse(column[3], System.Globalization.CultureInfo.InvariantCulture) : -1,
                    m_Value_2 = column[6].Length > 0 ? float.Parse(column[6], System.Globalization.CultureInfo.InvariantCulture) : -1,
                    m_Level = statusLevel,
                    m_skillName = name,
                    m_skillDescription = description,
                    m_effectDescription = effectDescription,
                    m_StatusTypeId = statusTypeId,
                    Operation = operation,
                };
                if (useLog)
                {
                    base_1.ShowData();
                }

                // A duplicate id in column 0 throws ArgumentException.
                StatusEffectDictionary.Add(base_1.m_ID, base_1);
            }
        }
    }

    //String -> Enum Translate ---------------------------------------

    public SkillInclination GetKindByString(string input)
    {
        // Matches the trimmed text; anything unmatched, including an empty cell, gives
        // SKILL_INCLINATION_NONE.
        switch (input.Trim())
        {
            case "スポーツ": return SkillInclination.SKILL_INCLINATION_SPORTS;
            case "インテリ": return SkillInclination.SKILL_INCLINATION_INTELLI;
            case "バラエティ": return SkillInclination.SKILL_INCLINATION_VARIETY;
            case "パッシブ": return SkillInclination.SKILL_INCLINATION_PASSIVE;
            default: return SkillInclination.SKILL_INCLINATION_NONE;
        }
    }

    public SkillSituation GetSituatuationByString(string input)
    {
        // Trimmed text is matched; unmatched text gives SKILL_SITUATION_NONE.
        switch (input.Trim())
        {
            case "戦闘中": return SkillSituation.SKILL_SITUATION_BATTLE;
            case "どこでも": return SkillSituation.SKILL_SITUATION_ANY;
            case "ダンジョン内": return SkillSituation.SKILL_SITUATION_DUNGEON;
            default: return SkillSituation.SKILL_SITUATION_NONE;
        }
    }
    public SkillAIAttribute GetAIAttributeByString(string input)
    {
        // Trimmed text is matched; unmatched text gives SKILL_AI_ATTRIBUTE_NONE.
        switch (input.Trim())
        {
            case "攻撃": return SkillAIAttribute.SKILL_AI_ATTRIBUTE_ATTACK;
            case "防御": return SkillAIAttribute.SKILL_AI_ATTRIBUTE_GUARD;
            case "身代わり": return SkillAIAttribute.SKILL_AI_ATTRIBUTE_MIGAWARI;
            case "攻撃補助": return SkillAIAttribute.SKILL_AI_ATTRIBUTE_ATTACK_ENCHANT;
            case "防御補助": return SkillAIAttribute.SKILL_AI_ATTRIBUTE_GUARD_ENCHANT;
            case "異常": return SkillAIAttribute.SKILL_AI_ATTRIBUTE_BADSTATUS;
            case "異常回復": return SkillAIAttribute.SKILL_AI_ATTRIBUTE_RECOVERY;
            case "打消": return SkillAIAttribute.SKILL_AI_ATTRIBUTE_UCHIKESHI;
            case "回復": return SkillAIAttribute.SKILL_AI_ATTRIBUTE_HEAL;
            case "復活": return SkillAIAttribute.SKILL_AI_ATTRIBUTE_REVIVE;
            case "自爆": return SkillAIAttribute.SKILL_AI_ATTRIBUTE_JIBAKU; //自爆
            default: return SkillAIAttribute.SKILL_AI_ATTRIBUTE_NONE;

        }
    }
    public SkillTarget GetSkillTargetByString(string input)
    {
        // Unmatched text also gives SKILL_TARGET_SELF, so it cannot be told apart from the first
        // case.
        switch (input.Trim())
        {
            case "自分": return SkillTarget.SKILL_TARGET_SELF;
            case "味方１人": return SkillTarget.SKILL_TARGET_FRIEND;
            case "味方全体": return SkillTarget.SKILL_TARGET_FRIEND_ALL;
            case "敵１体（任意）": return SkillTarget.SKILL_TARGET_ENEMY;
            case "敵全体": return SkillTarget.SKILL_TARGET_ENEMY_ALL;
            default: return SkillTarget.SKILL_TARGET_SELF;
        }
    }
    public SkillAttribute GetSkillAttributeByString(string input)
    {
        // Trimmed text is matched; unmatched text gives SKILL_ATTRIBUTE_NONE.
        switch (input.Trim())
        {
            case "物理": return SkillAttribute.SKILL_ATTRIBUTE_PHYSIC;
            case "即死": return SkillAttribute.SKILL_ATTRIBUTE_INSTANT_KILL;
            case "異常": return SkillAttribute.SKILL_ATTRIBUTE_BAD_STATUS;
            case "氷": return SkillAttribute.SKILL_ATTRIBUTE_ICE;
            case "雷": return SkillAttribute.SKILL_ATTRIBUTE_THUNDER;
            case "風": return SkillAttribute.SKILL_ATTRIBUTE_WIND;
            case "変化": return SkillAttribute.SKILL_ATTRIBUTE_STATUS_CHANGE;
            case "状態異常回復": return SkillAttribute.SKILL_ATTRIBUTE_RECOVERY;
            case "蘇生": return SkillAttribute.SKILL_ATTRIBUTE_REVIVE;
            case "回復": return SkillAttribute.SKILL_ATTRIBUTE_HEAL;
            default: return SkillAttribute.SKILL_ATTRIBUTE_NONE;
        }
    }
    public StatusEffectKind GetStatusEffectKindByString(string input)
    {
        // Trimmed text is matched; unmatched text gives STATUS_EFFECT_KIND_ID_NONE.
        switch (input.Trim())
        {
            case "毒": return StatusEffectKind.STATUS_EFFECT_KIND_ID_POISON;
            case "虚無": return StatusEffectKind.STATUS_EFFECT_KIND_ID_KYOMU;
            case "睡眠": return StatusEffectKind.STATUS_EFFECT_KIND_ID_SLEEP;
            case "目潰し": return StatusEffectKind.STATUS_EFFECT_KIND_ID_BLIND;
            case "混乱": return StatusEffectKind.STATUS_EFFECT_KIND_ID_CONFUSE;
            case "呪い": return StatusEffectKind.STATUS_EFFECT_KIND_ID_CURSE;
            case "絶望": return StatusEffectKind.STATUS_EFFECT_KIND_ID_ZETSUBO;
            case "全ダウン": return StatusEffectKind.STATUS_EFFECT_KIND_ID_ALL_DOWN;
            case "興奮": return StatusEffectKind.STATUS_EFFECT_KIND_ID_EXCITE;
            case "腕力アップ": return StatusEffectKind.STATUS_EFFECT_KIND_ID_STR_UP;
            case "体力アップ": return StatusEffectKind.STATUS_EFFECT_KIND_ID_VIT_UP;
            case "賢さアップ": return StatusEffectKind.STATUS_EFFECT_KIND_ID_INT_UP;
            case "忍耐アップ": return StatusEffectKind.STATUS_EFFECT_KIND_ID_END_UP;
            case "素早さアップ": return StatusEffectKind.STATUS_EFFECT_KIND_ID_AGL_UP;
            case "幸運アップ": return StatusEffectKind.STATUS_EFFECT_KIND_ID_LCK_UP;
            case "全アップ": return StatusEffectKind.STATUS_EFFECT_KIND_ID_ALL_UP;
            case "気絶": return StatusEffectKind.STATUS_EFFECT_KIND_ID_KIZETSU;

            default: return StatusEffectKind.STATUS_EFFECT_KIND_ID_NONE;
        }
    }
}
