/*
 * Tile behavior for MasuType.AbilityDouble; its parameterless constructor fits Masu's
 * underscore-free type lookup.
 */
using UnityEngine;

public class AbilityDoubleBehaviorMasu : MasuBehaviorBase
{
    public AbilityDoubleBehaviorMasu()
    : base(MasuType.AbilityDouble)
    {
    }
}
