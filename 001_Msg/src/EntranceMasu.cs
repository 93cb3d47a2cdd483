/*
 * Entrance tile: records itself as the previous entrance and switches map.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EntranceMasu : Masu
{
    public override IEnumerator BlockAction()
    {
        DRAGameMaster.Instance.mapLoader.PreviousEntranceType = this.GetMasuType();
        // On the main map the target is the type name's number after the last '_' (e.g. 2);
        // elsewhere it is map value 0.
        MapName targetMap = (MapName)((DRAGameMaster.Instance.mapLoader.CurrentMapName == MapName.MainMap) ? int.Parse(this.GetMasuType().ToString().Split('_').Last()) : 0);
        DRAGameMaster.Instance.mapLoader.DoSwitchMap(targetMap, false);
        yield return null;
    }
}
