/*
 * Card that teleports the player to a square picked at random from every square.
 */
using System.Collections;
using UnityEngine;

public class TakatobiCard : Card
{
	public override IEnumerator CardAction()
	{
		var masuList = MasuSelecter.Instance.GetAllMasuList();
		var rand = Random.Range(0, masuList.Count);
		DRAGameMaster.Instance.UseTeleportationCard(masuList[rand]);
		return base.CardAction();
	}
}
