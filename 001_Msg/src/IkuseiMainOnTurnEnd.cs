/*
 * A training main state whose hooks cast the setter to IkuseiMainState, which throws for any other
 * type. Only PreUpdate does anything: it logs a start line.
 */
using UnityEngine;

public class IkuseiMainOnTurnEnd : State
{
    public override void PreUpdate(StateSetter setter)
    {
        IkuseiMainState ikuseiMainState = (IkuseiMainState)setter;
        Debug.Log("State Start");
    }

    public override void Update(StateSetter setter)
    {
        IkuseiMainState ikuseiMainState = (IkuseiMainState)setter;
    }

    public override void PostUpdate(StateSetter setter)
    {
        IkuseiMainState ikuseiMainState = (IkuseiMainState)setter;

    }
}
