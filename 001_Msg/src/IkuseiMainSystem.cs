/*
 * The base state system for IkuseiMainStates. IkuseiMain reads stateManager_ through its Instance.
 */
using UnityEngine;

public class IkuseiMainSystem : BaseStateSystem<IkuseiMainSystem, IkuseiMainState.IkuseiMainStates>
{
}
