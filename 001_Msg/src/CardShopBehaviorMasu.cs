/*
 * Tile behavior that is built with whichever MasuType Masu passes to it.
 */
using UnityEngine;

public class CardShopBehaviorMasu : MasuBehaviorBase
{
    public CardShopBehaviorMasu(MasuType type)
    : base(type)
    {
    }
}
