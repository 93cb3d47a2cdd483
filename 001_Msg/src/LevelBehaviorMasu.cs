/*
 * Tile behavior that is built with whichever MasuType Masu passes to it.
 */
using UnityEngine;

public class LevelBehaviorMasu : MasuBehaviorBase
{
    public LevelBehaviorMasu(MasuType type)
    : base(type)
    {
    }
}
