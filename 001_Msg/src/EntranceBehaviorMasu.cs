/*
 * Tile behavior that is built with whichever MasuType Masu passes to it.
 */
using UnityEngine;

public class EntranceBehaviorMasu : MasuBehaviorBase
{
    public EntranceBehaviorMasu(MasuType type)
    : base(type)
    {

    }

}
