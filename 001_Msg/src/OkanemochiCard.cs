/*
 * No card-specific action; CardAction returns the base single-frame coroutine.
 */
using System.Collections;
using Cysharp.Text;
using UnityEngine;

/// <summary>
/// お金持ち
/// </summary>
public class OkanemochiCard : Card
{
    public override IEnumerator CardAction()
    {
        return base.CardAction();
    }
}
