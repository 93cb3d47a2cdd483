/*
 * Example state behaviours. StateA, StateB and StateC each log and then change to the next state
 * during PreUpdate, so entering StateA runs A, B and C in turn and ends at StateExampleEnd.
 * Initialize only logs, and StateExample does not start in it.
 */
using UnityEngine;

public class StateExampleInitialize : State 
{
    public override void PreUpdate(StateSetter setter)
    {
        // The cast throws InvalidCastException if a different setter type is passed.
        StateExampleState state_ = (StateExampleState)setter;
        Debug.Log("State Start");
    }
    
    public override void Update(StateSetter setter)
    {
        StateExampleState state_ = (StateExampleState)setter;
        
    }

    public override void PostUpdate(StateSetter setter)
    {
        StateExampleState state_ = (StateExampleState)setter;
    }

}

public class StateExampleStateA : State
{
    public override void PreUpdate(StateSetter setter)
    {
        StateExampleState state_ = (StateExampleState)setter;
        Debug.Log("State A");

        // A string is passed, so the inherited string overload runs and BaseState's
        // ChangeState(U), along with its log, is bypassed.
        state_.ChangeState(StateExampleState.StateExampleStates.StateExampleStateB.ToString());
    }

    public override void Update(StateSetter setter)
    {
        StateExampleState state_ = (StateExampleState)setter;
    }

    public override void PostUpdate(StateSetter setter)
    {
        StateExampleState state_ = (StateExampleState)setter;
    }
}


public class StateExampleStateB : State
{
    public override void PreUpdate(StateSetter setter)
    {
        StateExampleState state_ = (StateExampleState)setter;
        Debug.Log("State B");

        state_.ChangeState(StateExampleState.StateExampleStates.StateExampleStateC.ToString());
    }

    public override void Update(StateSetter setter)
    {
        StateExampleState state_ = (StateExampleState)setter;
    }

    public override void PostUpdate(StateSetter setter)
    {
        StateExampleState state_ = (StateExampleState)setter;
    }
}

public class StateExampleStateC : State
{
    public override void PreUpdate(StateSetter setter)
    {
        StateExampleState state_ = (StateExampleState)setter;
        Debug.Log("State C");

        // StateExampleEnd is the last enum member and ends the chain that starts at StateA.
        state_.ChangeState(StateExampleState.StateExampleStates.StateExampleEnd.ToString());
    }

    public override void Update(StateSetter setter)
    {
        StateExampleState state_ = (StateExampleState)setter;

    }

    public override void PostUpdate(StateSetter setter)
    {
        StateExampleState state_ = (StateExampleState)setter;
    }
}
