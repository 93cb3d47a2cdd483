/*
 * Shows a rectangular dialog naming the card, looked up from card data by the enum's integer id.
 * It runs when CardAction is called and does not wait for the dialog.
 */
using System.Collections;
using Cysharp.Text;
using UnityEngine;

/// <summary>
/// ◯◯ +◇　Limited
/// </summary>
public class PropertyupTmpCard : Card
{
    public override IEnumerator CardAction()
    {
        var data = new YesNoDialogueOption();
        data.yesNoWindowType = YesNoWindowType.Rectangle;
        data.UseFullScreenButton = true;
        data.Message = ZString.Format("{0}をつかって、力が湧きました。", DataConvertBase<IkuseiCardDataManager>.Instance.GetCardListByCardId((int)cardType).m_ItemName);
        Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption { Param = data });
        return base.CardAction();
    }
}
