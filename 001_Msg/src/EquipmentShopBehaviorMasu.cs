/*
 * Tile behavior that is built with whichever MasuType Masu passes to it.
 */
using UnityEngine;

public class EquipmentShopBehaviorMasu : MasuBehaviorBase
{

    public EquipmentShopBehaviorMasu(MasuType type)
    : base(type)
    {
    }
}
