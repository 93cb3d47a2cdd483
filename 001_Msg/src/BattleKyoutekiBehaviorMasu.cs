/*
 * Tile behavior that is built with whichever MasuType Masu passes to it.
 */
using UnityEngine;

public class BattleKyoutekiBehaviorMasu : MasuBehaviorBase
{

    public BattleKyoutekiBehaviorMasu(MasuType type)
    : base(type)
    {
    }
}
