/*
 * Calls MoveNPCToRandomMasu with 2 on the direction hint when CardAction is called, then returns
 * the base coroutine.
 */
using System.Collections;
using Cysharp.Text;
using UnityEngine;

/// <summary>
/// サヨナラ
/// </summary>
public class SayonaraCard : Card
{
    public override IEnumerator CardAction()
    {
        CharacterMoveDirectionHint.Instance.MoveNPCToRandomMasu(2);

        return base.CardAction();
    }
}
