/*
 * Example host: Start binds its state to StateExampleSystem's manager and enters StateA, and
 * Update then drives the state each frame.
 */
using UnityEngine;

public class StateExample : MonoBehaviour
{
    public StateExampleState state_;

    private void Start()
    {
        state_.Initial(this, StateExampleSystem.Instance.stateManager_, state_);
        state_.ChangeState(StateExampleState.StateExampleStates.StateExampleStateA.ToString());
    }
    
    private void Update()
    {
        if (state_ != null)
            state_.UpdateState();
    }
}
