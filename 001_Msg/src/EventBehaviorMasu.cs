/*
 * Tile behavior that is built with whichever MasuType Masu passes to it.
 */
using UnityEngine;

public class EventBehaviorMasu : MasuBehaviorBase
{
    public EventBehaviorMasu(MasuType type)
    : base(type)
    {

    }
}
