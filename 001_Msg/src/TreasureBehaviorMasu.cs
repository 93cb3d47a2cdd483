/*
 * Tile behavior that is built with whichever MasuType Masu passes to it.
 */
using UnityEngine;

public class TreasureBehaviorMasu : MasuBehaviorBase
{
    public TreasureBehaviorMasu(MasuType type)
    : base(type)
    {
    }
}
