using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds a system's state machines by name, built by the function given to Initial. The empty
/// name asks for the default machine, stored under "Main".
/// </summary>
public class StateManager : MonoBehaviour
{
    public const string DefaultMachine = "Main";

    Func<Dictionary<string, StateMachine>> builder_;
    Dictionary<string, StateMachine> machines_ = new Dictionary<string, StateMachine>();

    public void Initial(Func<Dictionary<string, StateMachine>> builder)
    {
        builder_ = builder;
    }

    public void BuildStateMachine()
    {
        machines_ = builder_();
    }

    /// <summary>
    /// A new instance of the State subclass named stateName; a name with no class (an end state)
    /// gets a plain State that does nothing.
    /// </summary>
    public State CrateState(string stateName)
    {
        var type = typeof(State).Assembly.GetType(stateName);
        if (type == null || !typeof(State).IsAssignableFrom(type))
        {
            return new State();
        }
        return (State)Activator.CreateInstance(type);
    }

    public StateMachine GetStateMachine(string machineName)
    {
        if (machineName == "")
        {
            machineName = DefaultMachine;
        }
        StateMachine machine;
        return machines_.TryGetValue(machineName, out machine) ? machine : null;
    }
}
