/*
 * Unity component that, in Awake, publishes itself as the static Instance, hands its StateManager
 * a builder and then builds at once. The builder makes one machine, stored under the key "Main",
 * with one state per member of enum U. Hosts read Instance.stateManager_ in their Start, after
 * this Awake has run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(StateManager))]
public class BaseStateSystem <T,U> : MonoBehaviour
{
    //--------------------------------------------------------------------------

    public static T Instance;

    [HideInInspector]
    public StateManager stateManager_;

    //--------------------------------------------------------------------------

    private void Awake()
    {
        // Instance is static per closed generic type, so each system subclass has its own.
        Instance = GetComponent<T>();

        stateManager_ = GetComponent<StateManager>();
        stateManager_.Initial(BuildStateMachineAction);
        stateManager_.BuildStateMachine();
    }

    //--------------------------------------------------------------------------

    private Dictionary<string, StateMachine> BuildStateMachineAction()
    {
        Dictionary<string, StateMachine> dictionary = new Dictionary<string, StateMachine>();

        StateMachine machine = new StateMachine("");

        foreach(var item in Enum.GetValues(typeof(U)))
        {
            machine.AddState(item.ToString(), stateManager_.CrateState(item.ToString()));
        }

        dictionary.Add("Main", machine);

        return dictionary;
    }
}
