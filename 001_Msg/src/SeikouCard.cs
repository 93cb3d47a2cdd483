/*
 * Does nothing beyond the base coroutine, which yields a single frame.
 */
using System.Collections;
using Cysharp.Text;
using UnityEngine;

/// <summary>
/// 成功
/// </summary>
public class SeikouCard : Card
{
    public override IEnumerator CardAction()
    {
        return base.CardAction();
    }
}
