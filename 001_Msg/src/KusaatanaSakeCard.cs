using System.Collections;
using Cysharp.Text;
using UnityEngine;

/// <summary>
/// くさい酒
/// </summary>
public class KusaatanaSakeCard : Card
{
    /// <summary>
    /// Has no effect of its own; it returns the base coroutine, which yields once.
    /// </summary>
    public override IEnumerator CardAction()
    {
        return base.CardAction();
    }
}
