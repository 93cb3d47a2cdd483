/*
 * Shows a square yes/no dialog announcing the hope card's effect. The body runs when CardAction is
 * called, and the dialog result is ignored.
 */
using System.Collections;
using Cysharp.Text;
using UnityEngine;

/// <summary>
/// 希望
/// </summary>
public class KibouCard : Card
{
    public override IEnumerator CardAction()
    {
        var data = new YesNoDialogueOption();
        data.yesNoWindowType = YesNoWindowType.Square;
        data.UseFullScreenButton = true;
        data.Message = "「希望カード」で効果が発生する";
        Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption { Param = data });

        return base.CardAction();
    }
}
