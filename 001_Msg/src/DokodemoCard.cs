/*
 * Lets the player choose a masu. It enters camera move mode, arms the post-throw zoom-out in the
 * camera state machine, allows a move of 6, and marks every masu as movable.
 */
using System.Collections;
using Cysharp.Text;
using UnityEngine;

/// <summary>
/// どこでも [ 一度使用すると、イベントの順路上にある好きなマスに進める ]
/// </summary>
public class DokodemoCard : Card
{
    public override IEnumerator CardAction()
    {
        TalentPlanGame.Instance.HideOperations();

        DRAGameMaster.Instance.OnCameraMoveMode();
        DRAGameMaster.Instance.mainGameCameraStateMachine.SetNormalExploreTopViewAfterThrowDice();
        DRAGameMaster.Instance.canMoveAmount = 6;
        DRAGameMaster.Instance.isAllowCameraMove = true;
        DRAGameMaster.Instance.isCardEffectExecuted = false;
        DRAGameMaster.Instance.Player.moveDirectionHint.SetAllMasuMoveable();

        return base.CardAction();
    }
}
