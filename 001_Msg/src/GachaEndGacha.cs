/*
 * Final gacha state: it logs on entry and does nothing else. Each hook casts the setter to
 * GachaState, which throws for any other setter type.
 */
using UnityEngine;

public class GachaEndGacha : State 
{
    public override void PreUpdate(StateSetter setter)
    {
        GachaState state_ = (GachaState)setter;
        Debug.Log("State Start");
    }
    
    public override void Update(StateSetter setter)
    {
        GachaState state_ = (GachaState)setter;
        
    }

    public override void PostUpdate(StateSetter setter)
    {
        GachaState state_ = (GachaState)setter;
    }

}
