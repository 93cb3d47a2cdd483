/*
 * A gacha state whose hooks cast the setter to GachaState, which throws for any other type. Only
 * PreUpdate acts, by logging a start line.
 */
using UnityEngine;

public class GachaTurnHandle : State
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
