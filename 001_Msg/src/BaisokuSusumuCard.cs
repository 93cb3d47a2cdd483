/*
 * Runs the dash card as soon as CardAction is called. It hides the operation UI, sets a dice
 * multiplier from the card name's trailing number, marks the masu that can be reached, and opens a
 * forced dice-throw modal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 疾走
/// </summary>
public class BaisokuSusumuCard : Card
{
    public override IEnumerator CardAction()
    {
        TalentPlanGame.Instance.HideOperations();
        // A name ending in _2 gives a multiplier of 2, so the next line marks masu up to 12 steps
        // away.
        DRAGameMaster.Instance.DebugDicepower = int.Parse(cardType.ToString().Split('_').Last());
        DRAGameMaster.Instance.Player.moveDirectionHint.CalculateNextMovableMasu(6 * DRAGameMaster.Instance.DebugDicepower);

        Debug.Log("次の点数は" + DRAGameMaster.Instance.DebugDicepower + "を掛ける");
        Browser.ShowModal("ThrowDiceModal?ForaceThrow=True");

        return base.CardAction();
    }
}
