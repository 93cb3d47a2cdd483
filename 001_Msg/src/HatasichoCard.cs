/*
 * Coroutine that returns to the main map if needed, waits until the switch has finished, and then
 * teleports the player to the masu with uId 71.
 */
using System.Collections;
using Cysharp.Text;
using UnityEngine;

/// <summary>
/// はたちょう
/// </summary>
public class HatasichoCard : Card
{
    public override IEnumerator CardAction()
    {
        if (DRAGameMaster.Instance.mapLoader.CurrentMapName != MapName.MainMap)
        {
            var newMap = MapName.MainMap;
            // The entrance type is the current map's enum value plus 3; for example, map value 2
            // gives MasuType value 5.
            DRAGameMaster.Instance.mapLoader.PreviousEntranceType = (MasuType)3 + (int)DRAGameMaster.Instance.mapLoader.CurrentMapName;
            DRAGameMaster.Instance.mapLoader.DoSwitchMap(newMap);
            // The wait ends only when the main map is current and the switch flag is cleared.
            yield return new WaitUntil(() => DRAGameMaster.Instance.mapLoader.CurrentMapName == MapName.MainMap && DRAGameMaster.Instance.mapLoader.isSwitchMaping == false);
        }
        MasuSelecter.Instance.GetIslandMasus((DraIkuseiEnums.MainIslands)DRAGameMaster.Instance.Player.currentStopMasu.GetIslandID());
        Masu selectedMasu = MasuSelecter.Instance.GetAllMasuList().Find(x => x.uId == 71); // はじまりの麓
        DRAGameMaster.Instance.UseTeleportationCard(selectedMasu);
        yield return null;
    }
}
