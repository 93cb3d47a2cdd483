/*
 * Tile behavior that is built with whichever MasuType Masu passes to it.
 */
using UnityEngine;

public class BattleZakoBehaviorMasu : MasuBehaviorBase
{
    public BattleZakoBehaviorMasu(MasuType type)
    : base(type)
    {
    }
}
