/*
 * Sends the player to the nearest NPC's masu by setting the move amount to that distance and
 * starting an automatic move. The body is not an iterator, so it runs as soon as CardAction is
 * called.
 */
using System.Collections;
using Cysharp.Text;
using UnityEngine;

/// <summary>
/// 推進力
/// [自分と最も近い他キャラクターが存在するマス] に配置する
/// </summary>
public class DeaiCard : Card
{
    public override IEnumerator CardAction()
    {
        DRAGameMaster.Instance.ExitCameraMoveMode();
        TalentPlanGame.Instance.HideOperations();
        var closestNpcData = DRAGameMaster.Instance.mapLoader.GetClosestNpcMasu();
        // Because the move amount equals the distance, the automatic walk ends on the NPC's masu.
        // The same value is also recorded as the last dice result.
        DRAGameMaster.Instance.canMoveAmount = closestNpcData.distanceToPlayer;
        DRAGameMaster.Instance.lastThrowDiceNumber = DRAGameMaster.Instance.canMoveAmount;
        CharacterMoveDirectionHint.Instance.CheckNewStopMasuAndShowDirection(closestNpcData.currentMasu);
        CharacterMoveDirectionHint.Instance.RemoveAllHint();
        DRAGameMaster.Instance.Player.CheckIsCanAutoMove(closestNpcData.currentMasu);
        var firstMoveData = DRAGameMaster.Instance.Player.GetAutoMoveNextMasu();
        DRAGameMaster.Instance.Player.caculateGoDirectionAndStartMoveAction(firstMoveData.masu);

        return base.CardAction();
    }
}
