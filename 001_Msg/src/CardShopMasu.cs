/*
 * Shop tile that opens the generic tile modal with its type's configured name and returns without
 * waiting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CardShopMasu : Masu
{
    public override IEnumerator BlockAction()
    {
        Browser.ShowModal($"MasuModal?data={DRAGameMaster.Instance.mapLoader.masuSelecter.GetMasuDataByMasuType(this.GetMasuType()).MasuName}");
        yield return null;
    }
}
