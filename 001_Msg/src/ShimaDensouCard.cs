/*
 * Warps the player to a random masu on the island whose index is the card name's trailing number,
 * then stops the player. Random.Range excludes its upper bound, so any listed masu can be picked,
 * and the list must not be empty.
 */
using System;
using System.Collections;
using System.Linq;
using Cysharp.Text;
using UnityEngine;

/// <summary>
/// 島伝送
/// [エリアｎのどこかのマスにワープ]
/// </summary>
public class ShimaDensouCard : Card
{
    public override IEnumerator CardAction()
    {
        DRAGameMaster.Instance.ExitCameraMoveMode();
        TalentPlanGame.Instance.HideOperations();
        var islandMasus = DRAGameMaster.Instance.mapLoader.masuSelecter.GetIslandMasus((DraIkuseiEnums.MainIslands)int.Parse(cardType.ToString().Split('_').Last()));
        DRAGameMaster.Instance.Player.SetToMasuPosition(islandMasus[UnityEngine.Random.Range(0, islandMasus.Count)]);
        DRAGameMaster.Instance.Player.DoStop();

        return base.CardAction();
    }
}
