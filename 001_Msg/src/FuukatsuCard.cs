/*
 * Shows a square yes/no dialog announcing the revive card's effect. The dialog result is not
 * awaited, and the returned coroutine yields one frame.
 */
using System.Collections;
using Cysharp.Text;
using UnityEngine;

/// <summary>
/// 復活
/// </summary>
public class FuukatsuCard : Card
{
    public override IEnumerator CardAction()
    {
        var data = new YesNoDialogueOption();
        data.yesNoWindowType = YesNoWindowType.Square;
        data.UseFullScreenButton = true;
        data.Message = "「復活カード」で効果が発生する";
        Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption { Param = data });

        return base.CardAction();
    }
}
