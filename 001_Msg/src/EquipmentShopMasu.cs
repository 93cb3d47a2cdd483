/*
 * Equipment shop tile that opens the shop modal for the island given by its type name's suffix
 * after the last '_', and waits until the modal resolves.
 */
using System.Collections;
using System.Linq;
using UnityEngine;

public class EquipmentShopMasu : Masu
{
    public override IEnumerator BlockAction()
    {
        bool needWait = true;
        Browser.ShowModal($"{"IkuseEquipmentShopModal?island=" + GetMasuType().ToString().Split('_').Last()}").Then(res =>
        {
            needWait = false;
        });
        yield return new WaitUntil(() => !needWait);
    }
}
