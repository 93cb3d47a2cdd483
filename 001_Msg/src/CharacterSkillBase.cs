/*
 * Holds one row of skill data as plain public fields, with helpers to copy it and log it. Clone
 * and Set both copy the same 25 fields: Clone makes a new object, and Set overwrites an existing
 * one from another row. GetNamePack hands this row to a new SkillNamePack, and ShowData writes a
 * summary of it to the Unity log.
 */
using UnityEngine;
using DraIkuseiEnums;

namespace DraCharacterSkill
{
    /// <summary>
    /// One level of one skill, as read from a row of the skill sheet.
    /// </summary>
    public class CharacterSkillBase
    {
        public int m_ID;
        public SkillId m_SkillID;
        public SkillInclination m_SystemType;
        public SkillAttribute m_Attribute;
        public SkillBehaviorType m_BehaviorType;
        public SkillAIAttribute m_AIAttribute;
        public SkillSituation m_Situation;
        public SkillTarget m_SkillTarget;
        public int m_FragmentRed;
        public int m_FragmentBlue;
        public int m_FragmentGreen;
        public float m_Value_1;
        public float m_Value_2;
        public int m_EffectId;
        /// <summary>
        /// The string fields start as "" rather than null, so a row that was never filled still
        /// formats and compares without null checks.
        /// </summary>
        public string m_SE = "";
        public int m_Level;
        public int m_MpCost;
        public int m_PlayerEnable;
        public string m_skillName = "";
        public int GroupId;
        public string m_skillDescription = "";
        public string m_effectDescription = "";
        public string Operation = "";
        public string Effect_Name = "";
        public string Se_Name = "";

        /// <summary>
        /// The pack is filled by its own Set from this row, so what it keeps depends on
        /// SkillNamePack.
        /// </summary>
        public SkillNamePack GetNamePack()
        {
            SkillNamePack pack = new SkillNamePack();
            pack.Set(this);
            return pack;
        }

        public CharacterSkillBase Clone()
        {
            // This is a shallow copy: each field's value is copied, and reference-typed fields
            // such as the strings point to the same objects as the source.
            return (CharacterSkillBase)MemberwiseClone();
        }

        public void Set(CharacterSkillBase data)
        {
            // Each field is assigned one by one, so a field added to the class must also be added
            // here or Set will leave it unchanged. A null data throws at the first read.
            m_ID = data.m_ID;
            m_SkillID = data.m_SkillID;
            m_SystemType = data.m_SystemType;
            m_Attribute = data.m_Attribute;
            m_BehaviorType = data.m_BehaviorType;
            m_AIAttribute = data.m_AIAttribute;
            m_Situation = data.m_Situation;
            m_SkillTarget = data.m_SkillTarget;
            m_FragmentRed = data.m_FragmentRed;
            m_FragmentBlue = data.m_FragmentBlue;
            m_FragmentGreen = data.m_FragmentGreen;
            m_Value_1 = data.m_Value_1;
            m_Value_2 = data.m_Value_2;
            m_EffectId = data.m_EffectId;
            m_SE = data.m_SE;
            m_Level = data.m_Level;
            m_MpCost = data.m_MpCost;
            m_PlayerEnable = data.m_PlayerEnable;
            m_skillName = data.m_skillName;
            GroupId = data.GroupId;
            m_skillDescription = data.m_skillDescription;
            m_effectDescription = data.m_effectDescription;
            Operation = data.Operation;
            Effect_Name = data.Effect_Name;
            Se_Name = data.Se_Name;
        }

        public void ShowData()
        {
            // The log uses the label CP for m_MpCost and prints both values joined by a slash; for
            // example, values 1.5 and 0 print as [Value:1.5/0]. The other fields are left out of
            // the line.
            Debug.Log(string.Format("|Skill| ID:{0} [{1}] Lv:{2} [Name:{3}] [Type:{4}] [Attribute:{5}] [Target:{6}] [CP:{7}] [Value:{8}/{9}] [Operation:{10}]\n",
                m_ID, m_SkillID, m_Level, m_skillName, m_SystemType, m_Attribute, m_SkillTarget, m_MpCost, m_Value_1, m_Value_2, Operation));
        }
    }
}
