/*
 * A gacha state whose three hooks cast the setter to GachaState, which throws for any other type.
 * PreUpdate only logs a start line.
 */
using UnityEngine;

public class GachaStartGacha : State
{
    public override void PreUpdate(StateSetter setter)
    {
        GachaState gachaState = (GachaState)setter;
        Debug.Log("State Start");
    }

    public override void Update(StateSetter setter)
    {
        GachaState gachaState = (GachaState)setter;
    }

    public override void PostUpdate(StateSetter setter)
    {
        GachaState gachaState = (GachaState)setter;

    }
}
