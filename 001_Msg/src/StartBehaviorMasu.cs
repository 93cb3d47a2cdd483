/*
 * Tile behavior that is built with whichever MasuType Masu passes to it.
 */
using UnityEngine;

public class StartBehaviorMasu : MasuBehaviorBase
{
    public StartBehaviorMasu(MasuType type)
    : base(type)
    {
    }
}
