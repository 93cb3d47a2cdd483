/*
 * Takes a two-dimensional axis in Update and exposes three Vector2 positions.
 */
using UnityEngine;

public interface IArrowUpdator
{
    void Update(Vector2 axis);

    Vector2 Pos { get; }
    Vector2 QuickPos { get; }
    Vector2 RawPos { get; }
}
