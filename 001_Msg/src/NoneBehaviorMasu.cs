/*
 * Tile behavior that is built with whichever MasuType Masu passes to it.
 */
using UnityEngine;

public class NoneBehaviorMasu : MasuBehaviorBase
{
    public NoneBehaviorMasu(MasuType type)
    : base(type)
    {
    }
}
