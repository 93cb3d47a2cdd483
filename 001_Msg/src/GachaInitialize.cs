/*
 * A gacha state whose three hooks each cast the setter to GachaState, which throws for any other
 * type. Only PreUpdate acts: it logs the start.
 */
using UnityEngine;

public class GachaInitialize : State
{
    public override void PreUpdate(StateSetter setter)
    {
        GachaState gachaState = (GachaState)setter;
        Debug.Log("GachaState Start");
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
