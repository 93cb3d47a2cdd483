/// <summary>
/// Example state system; its Awake builds one state per StateExampleStates member.
/// </summary>
public class StateExampleSystem : BaseStateSystem<StateExampleSystem, StateExampleState.StateExampleStates>
{
    
}
