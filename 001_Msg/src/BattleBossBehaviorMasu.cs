/*
 * Tile behavior that is built with whichever MasuType Masu passes to it.
 */
using UnityEngine;

public class BattleBossBehaviorMasu : MasuBehaviorBase
{
    public BattleBossBehaviorMasu(MasuType type)
    : base(type)
    {
    }
}
