/*
 * A training main state whose hooks cast the setter to IkuseiMainState, which throws for other
 * types. PreUpdate logs a start line, and Update logs on every call.
 */
using UnityEngine;

public class IkuseiMainInitialize : State
{
    public override void PreUpdate(StateSetter setter)
    {
        IkuseiMainState ikuseiMainState = (IkuseiMainState)setter;
        Debug.Log("State Start");
    }

    public override void Update(StateSetter setter)
    {
        IkuseiMainState ikuseiMainState = (IkuseiMainState)setter;
        Debug.Log("State Start update");
    }

    public override void PostUpdate(StateSetter setter)
    {
        IkuseiMainState ikuseiMainState = (IkuseiMainState)setter;

    }
}
