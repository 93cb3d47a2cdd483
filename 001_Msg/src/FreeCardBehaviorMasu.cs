/*
 * Tile behavior that is built with whichever MasuType Masu passes to it.
 */
using UnityEngine;

public class FreeCardBehaviorMasu : MasuBehaviorBase
{
    public FreeCardBehaviorMasu(MasuType type)
    : base(type)
    {
    }
}
