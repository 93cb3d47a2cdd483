using System.Collections.Generic;
using UnityEngine;

namespace DraCharacterSkill
{
    /// <summary>
    /// A character's learned skills, one entry per skill group.
    /// </summary>
    [System.Serializable]
    public class CharacterSkillPack
    {
        public List<SkillNamePack> LeranedSkills = new List<SkillNamePack>();

        /// <summary>
        /// A new level replaces the learned entry of its group; a new group is appended.
        /// </summary>
        public void SetNewLeranedSkills(List<SkillNamePack> newSkills)
        {
            foreach (var skill in newSkills)
            {
                int index = LeranedSkills.FindIndex(item => item.GroupId == skill.GroupId);
                if (index >= 0)
                {
                    LeranedSkills[index] = skill;
                }
                else
                {
                    LeranedSkills.Add(skill);
                }
            }
        }

        public void RemoveSkillByGroupId(int groupId)
        {
            LeranedSkills.RemoveAll(item => item.GroupId == groupId);
        }

        public string CreateSaveData()
        {
            return JsonUtility.ToJson(this);
        }

        public void LoadData(string data)
        {
            LeranedSkills = JsonUtility.FromJson<CharacterSkillPack>(data).LeranedSkills;
        }
    }
}
