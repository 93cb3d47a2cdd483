/*
 * Card that teleports the player to the equipment shop square on the island of their current stop
 * square, first returning to the main map when on another map.
 */
using System.Collections;
using System.Linq;
using UnityEngine;

public class SyoopueidouCard : Card
{
	public override IEnumerator CardAction()
	{
		//違う島の場合はメインマップに飛んで戻る。
		if (DRAGameMaster.Instance.mapLoader.CurrentMapName != MapName.MainMap)
		{
			MapName nm = MapName.MainMap;

			//ここにいた島のエントランスタイプを入れる。マップネームとマスタイプは一緒です。
			DRAGameMaster.Instance.mapLoader.PreviousEntranceType = (MasuType)(3 + (int)DRAGameMaster.Instance.mapLoader.CurrentMapName);
			//シーンチェンジに入りはしたがメインマップではまだないので、ロードし終わるのを待つ。			
			DRAGameMaster.Instance.mapLoader.DoSwitchMap(nm);
			yield return new WaitUntil(() => DRAGameMaster.Instance.mapLoader.CurrentMapName == MapName.MainMap && !DRAGameMaster.Instance.mapLoader.isSwitchMaping);
		}
		// Picks the first square of that island whose type name, before the first underscore, is
		// EquipmentShop.
		Masu m = MasuSelecter.Instance.GetIslandMasus((DraIkuseiEnums.MainIslands)DRAGameMaster.Instance.Player.currentStopMasu.GetIslandID()).Find(x => x.masuType.ToString().Split('_').First() == "EquipmentShop");
		DRAGameMaster.Instance.UseTeleportationCard(m);
		yield return null;
	}
}
