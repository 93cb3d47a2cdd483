/*
 * Tile behavior that is built with whichever MasuType Masu passes to it.
 */
using UnityEngine;

public class FriendBehaviorMasu : MasuBehaviorBase
{
    public FriendBehaviorMasu(MasuType type)
    : base(type)
    {

    }
}
