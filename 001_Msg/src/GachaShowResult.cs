/*
 * A gacha state whose hooks each cast the setter to GachaState, which throws for other types. Only
 * PreUpdate works: it logs a start line.
 */
using UnityEngine;

public class GachaShowResult : State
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
