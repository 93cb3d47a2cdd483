/*
 * Tile behavior that is built with whichever MasuType Masu passes to it.
 */
using UnityEngine;

public class RandomTreasureBehaviorMasu : MasuBehaviorBase
{
    public RandomTreasureBehaviorMasu(MasuType type)
    : base(type)
    {
    }
}
