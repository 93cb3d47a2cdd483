/*
 * Drives one row of the battle skill list. SetData looks up the full skill by the pack's ID, fills
 * the localized name, level and cost, keeps the caller's callback and wires the detail button.
 * UseSkill commits the skill only if the character is in its isKakusei state or has enough points
 * for the cost; otherwise it only plays a different sound.
 */
using DraCharacterSkill;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BattleCharacterSkillInfo : MonoBehaviour
{

    public TextMeshProUGUI Name;
    public TextMeshProUGUI Lv;
    public TextMeshProUGUI MpCost;
    public string SkillDescription;
    public GameObject OnSelectMark;
    public Button DetialBtn;
    public Action ShowSkillDescriptionAction;

    public CharacterSkillBase Data;

    public void SetData(SkillNamePack data, Action newAction)
    {
        Data = SkillDataManager.Instance.GetSkillBySkillId(data.m_SkillID);

        gameObject.SetActive(true);
        Name.text = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.SkillName, data.m_skillName);

        Lv.text = $"LV {data.GetSkillLevel()}";
        // The cost comes from the looked-up skill, not from the pack passed in.
        MpCost.text = Data.m_MpCost.ToString();
  
        SkillDescription = data.m_skillName;
        ShowSkillDescriptionAction = newAction;
        DetialBtn.onClick.AddListener(() =>
        {
            ShowSkillDescriptionAction();
            ShowSkillDescription();
        });
    }

    public void DoClose()
    {
        UnSelect();
        gameObject.SetActive(false);
    }

    public void UseSkill()
    {
        // Example: with a cost of 20 and a GetCp() of 15 the skill is refused unless isKakusei is
        // true; a GetCp() of exactly 20 is enough.
        if (
            BattleSystem.Instance.TempActionMessage.currentCharacterProperty.isKakusei
            || (BattleSystem.Instance.TempActionMessage.currentCharacterProperty.GetBP().GetCp() >= Data.m_MpCost))
        {
            AudioSystem.PlaySe("V3_SE_005");
            // Hides the skill list and its back button before the selection is handed to the
            // battle system, so the menu cannot be used again for this choice.
            BattleSystem.Instance.battleModal.SkillGroup.SetActive(false);
            BattleSystem.Instance.battleModal.BackToLastBtn.gameObject.SetActive(false);
            BattleSystem.Instance.SetSelectedSkill(Data, TurnSet.PLAYER);
        }
        else
        {
            AudioSystem.PlaySe("V3_SE_000");
        }


    }

    public void OnSelect()
    {
        OnSelectMark.SetActive(true);
    }

    public void UnSelect()
    {
        OnSelectMark.SetActive(false);
    }

    public void ShowSkillDescription()
    {
        OnSelect();
        ShowSkillDescriptionAction();
    }
}
