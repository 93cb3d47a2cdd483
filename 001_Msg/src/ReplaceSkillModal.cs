/*
 * Lists skills so the player can pick one to replace. Each SkillNamePack in Option.Param gets a
 * pooled row whose button marks it and opens a confirm dialogue; confirming stores the chosen
 * skill's GroupId as ModalResult, cancelling stores -1, and both then play the closing animation
 * before DoClose closes the modal.
 */
using System.Collections.Generic;
using DraCharacterSkill;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class ReplaceSkillModal : Modal
{
    public PoolBehaviour SkillObj;
    public Sprite OnSelectSprite;
    public Sprite UnSelectSprite;
    public GameObject CheckDialogueContainer;
    public ReplaceSkillInfo LastSelectSkill;
    public SimpleAnimplayer SAplayer;
    public SimpleGamePadCatcher SGPC;
    public override void OnActivateWidget(ModalOption Option)
    {
        List<SkillNamePack> skillList = new List<SkillNamePack>();
        skillList = (List<SkillNamePack>)Option.Param;
        for (int i = 0; i < skillList.Count; i++)
        {
            var skillObj = SkillObj.Create();
            skillObj.SetActive(true);
            var tmpInfo = skillObj.GetComponent<ReplaceSkillInfo>();
            tmpInfo.SetSkillInfo(skillList[i]);
            tmpInfo.button.onClick.AddListener(() =>
            {
                SelectReplaceSkill(tmpInfo);
            });

            // Only the first row becomes the gamepad's default selection.
            if (i == 0)
            {
                SGPC.BindDefaultButtonAndAutoSelect(tmpInfo.button, 0.65f);
            }
        }
    }

    public void SelectReplaceSkill(ReplaceSkillInfo info)
    {
        // Only one row keeps the selected sprite: the previous one is reset before the new one is
        // marked.
        if (LastSelectSkill != null)
        {
            LastSelectSkill.button.GetComponent<Image>().sprite = UnSelectSprite;
        }
        LastSelectSkill = info;
        LastSelectSkill.button.GetComponent<Image>().sprite = OnSelectSprite;
        OpenDialogue();
    }

    private void OpenDialogue()
    {
        CheckDialogueContainer.SetActive(true);
    }
    public void SendReplaceSkill()
    {
        // A row must have been selected first, since LastSelectSkill is read here directly.
        ModalResult = LastSelectSkill.Data.GroupId;

        PlayClose();
    }

    public void Cancel()
    {
        ModalResult = -1;
        PlayClose();
    }


    public void CloseDialogue()
    {
        CheckDialogueContainer.SetActive(false);
    }

    public void PlayClose()
    {
        SAplayer.PlayRandomAnimOnEnd();
    }

    public void DoClose()
    {
        Close(null);
    }
}
