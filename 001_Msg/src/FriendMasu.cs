/*
 * Shows the info modal for this square's type and adds a FRIEND record of 1. It then finishes on
 * the next frame without waiting for the modal to close.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FriendMasu : Masu
{
    public override IEnumerator BlockAction()
    {
        var masuData = DRAGameMaster.Instance.mapLoader.masuSelecter.GetMasuDataByMasuType(GetMasuType());
        Browser.ShowModal(string.Format("MasuModal?data={0}", masuData.MasuName));
        UsamiManager.Instance.ikuseiUsamiRecoder.AddUsamiRecode(EventMapData.Type.FRIEND, 1);
        yield return null;
    }
}
