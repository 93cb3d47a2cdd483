/// <summary>
/// Example state setter whose states are named after StateExampleStates members.
/// </summary>
public class StateExampleState : BaseState<StateExample, StateExampleState.StateExampleStates>
{
    public enum StateExampleStates
    {
        StateExampleInitialize,
        StateExampleStateA,
        StateExampleStateB,
        StateExampleStateC,

        StateExampleEnd
    }
}
