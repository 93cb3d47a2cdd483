/*
 * Shows a rectangular yes/no dialog saying that the masu-multiplier effect lasts one turn. Nothing
 * else happens here, and the dialog result is not awaited.
 */
using System.Collections;
using System.Collections.Generic;
using Cysharp.Text;
using UnityEngine;

/// <summary>
/// マス倍ダウン
/// </summary>
public class MasubaiCard : Card
{
    public override IEnumerator CardAction()
    {
        var data = new YesNoDialogueOption();
        data.yesNoWindowType = YesNoWindowType.Rectangle;
        data.UseFullScreenButton = true;
        data.Message = "「マス倍カード」で効果は1ターン持続する";
        Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption { Param = data });

        return base.CardAction();
    }
}
