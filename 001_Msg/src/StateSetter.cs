using UnityEngine;

/// <summary>
/// The object a state machine runs for; its states receive it in their hooks. ChangeState asks the
/// bound machine to move on; LastState names the state entered last.
/// </summary>
public class StateSetter : MonoBehaviour
{
    public bool AutoStart = false;

    [HideInInspector]
    public StateMachine MyStateMachine;

    [HideInInspector]
    public string LastState;

    public void ChangeState(string stateName)
    {
        MyStateMachine.ChangeState(stateName);
    }
}
