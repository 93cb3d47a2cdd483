using DraIkuseiEnums;

namespace DraCharacterSkill
{
    /// <summary>
    /// The part of a learned skill that is saved; the rest is looked up in SkillDataManager.
    /// </summary>
    [System.Serializable]
    public class SkillNamePack
    {
        public int m_ID;
        public SkillId m_SkillID;
        public SkillInclination m_SystemType;
        public string m_skillName = "";
        public int GroupId;
        public string Operation = "";

        public void Set(CharacterSkillBase data)
        {
            m_ID = data.m_ID;
            m_SkillID = data.m_SkillID;
            m_SystemType = data.m_SystemType;
            m_skillName = data.m_skillName;
            GroupId = data.GroupId;
            Operation = data.Operation;
        }

        public CharacterSkillBase GetBase()
        {
            return DataConvertBase<SkillDataManager>.Instance.GetSkillBySkillId(m_SkillID);
        }

        /// <summary>
        /// The id's last digit, with 0 meaning level 10.
        /// </summary>
        public int GetSkillLevel()
        {
            int level = m_ID % 10;
            return level == 0 ? 10 : level;
        }

        public string GetSkillName()
        {
            return m_skillName;
        }

        public string GetSkillDescription()
        {
            return DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.SkillInfo, GetBase().m_skillDescription);
        }
    }
}
