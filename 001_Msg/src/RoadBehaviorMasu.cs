/*
 * Tile behavior that always reports Road; parameterless, as the underscore-free lookup needs.
 */
using UnityEngine;

public class RoadBehaviorMasu : MasuBehaviorBase
{
    public RoadBehaviorMasu()
    : base(MasuType.Road)
    {
    }
}
