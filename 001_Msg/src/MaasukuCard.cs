using System.Collections;
using System.Collections.Generic;
using Cysharp.Text;
using UnityEngine;

/// <summary>
/// マァスク
/// </summary>
public class MaasukuCard : Card
{
    /// <summary>
    /// Adds no effect; calling CardAction just returns the base coroutine, which yields once.
    /// </summary>
    public override IEnumerator CardAction()
    {
        return base.CardAction();
    }
}
