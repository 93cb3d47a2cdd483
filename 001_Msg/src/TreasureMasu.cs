/*
 * Shows the info modal for this square's type and finishes on the next frame without waiting for
 * it to close.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TreasureMasu : Masu
{
    public override IEnumerator BlockAction()
    {
        var masuData = DRAGameMaster.Instance.mapLoader.masuSelecter.GetMasuDataByMasuType(GetMasuType());
        Browser.ShowModal($"MasuModal?data={masuData.MasuName}");
        yield return null;
    }
}
