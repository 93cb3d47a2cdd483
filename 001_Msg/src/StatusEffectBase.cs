using UnityEngine;
using DraIkuseiEnums;

namespace DraCharacterSkill
{
    /// <summary>
    /// One level of one status effect, as read from a row of the status effect sheet.
    /// </summary>
    public class StatusEffectBase
    {
        public int m_ID;
        public StatusEffectKind m_SkillID;
        public float m_Value_1;
        public float m_Value_2;
        public int m_Level;
        public string m_skillName = "";
        public string m_skillDescription = "";
        public string m_effectDescription = "";
        public int m_StatusTypeId;
        public string Operation = "";

        public void ShowData()
        {
            Debug.Log(string.Format("|StatusEffect| ID:{0} [{1}] Lv:{2} [Name:{3}] [Value:{4}/{5}] [Type:{6}] [Operation:{7}]\n",
                m_ID, m_SkillID, m_Level, m_skillName, m_Value_1, m_Value_2, m_StatusTypeId, Operation));
        }
    }
}
