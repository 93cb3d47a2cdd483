/*
 * Fills one row of the skill replacement list: keeps the given pack in Data, shows its name from
 * the skill-name text group and its level as "LV:n".
 */
using DraCharacterSkill;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ReplaceSkillInfo : MonoBehaviour
{
    public Button button;
    public RectTransform SelectContainter;
    public TextMeshProUGUI SkillName;
    public TextMeshProUGUI SkillLv;
    public SkillNamePack Data;
    
    public void SetSkillInfo(SkillNamePack skillInfo)
    {
        Data = skillInfo;
        SkillName.text = DataConvertBase<CommonTextManager>.Instance
            .GetLanguageDataByGroupAndKey(LanguageDataGroup.SkillName, skillInfo.m_skillName);
        SkillLv.text = string.Format("LV:{0}",skillInfo.GetSkillLevel());
    }
}
