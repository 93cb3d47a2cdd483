/*
 * Coroutine that returns to the main map if needed and then teleports the player to the boss masu
 * that matches the saved mission progress.
 */
using System.Collections;
using Cysharp.Text;
using UnityEngine;

/// <summary>
/// 目的地
/// </summary>
public class MokudekichiCard : Card
{
    public override IEnumerator CardAction()
    {
        if (DRAGameMaster.Instance.mapLoader.CurrentMapName != MapName.MainMap)
        {
            var newMap = MapName.MainMap;
            DRAGameMaster.Instance.mapLoader.PreviousEntranceType = (MasuType)3 + (int)DRAGameMaster.Instance.mapLoader.CurrentMapName;
            DRAGameMaster.Instance.mapLoader.DoSwitchMap(newMap);
            yield return new UnityEngine.WaitUntil(() => DRAGameMaster.Instance.mapLoader.CurrentMapName == MapName.MainMap && DRAGameMaster.Instance.mapLoader.isSwitchMaping == false);
        }

        // GetInt returns 0 when the key is missing, and 0 is treated as 10, so that case targets
        // BattleBoss_10. Progress 3 gives BattleBoss_3, which is compared against each masu's type
        // name.
        int MissionProgress = PlayerPrefs.GetInt("MissionProgress");
        if (MissionProgress == 0)
        {
            MissionProgress = 10;
        }

        string MissionMasuName = "BattleBoss_" + MissionProgress.ToString();

        var selectedMasu = DRAGameMaster.Instance.mapLoader.masuSelecter.GetAllMasuList().Find(
            x => x.masuType.ToString() == MissionMasuName
            );
        DRAGameMaster.Instance.UseTeleportationCard(selectedMasu);
        yield return null;
    }
}
