/*
 * Refills current HP, refreshes the displayed status, and then shows a fixed-size square dialog
 * confirming it. All of this happens when CardAction is called, and the dialog is not awaited.
 */
using System.Collections;
using Cysharp.Text;
using UnityEngine;

/// <summary>
/// HP回復
/// </summary>
public class HpRecoverCard : Card
{
    public override IEnumerator CardAction()
    {
        MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.ReSetCurrentHp();
        TalentPlanGame.Instance.UpdateCharacterStatus();

        var data = new YesNoDialogueOption();
        data.yesNoWindowType = YesNoWindowType.Square;
        data.UesSizeMockup = YesNoSzieType.X800_Y360;
        data.UseFullScreenButton = true;
        data.Message = "発言力を全回復しました！";
        Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption { Param = data });

        return base.CardAction();
    }
}
