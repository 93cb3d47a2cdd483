/*
 * Binds IkuseiMain to the IkuseiMainStates enum, which has one member, IkuseiMainInitialize.
 */
using UnityEngine;

public class IkuseiMainState : BaseState<IkuseiMain, IkuseiMainState.IkuseiMainStates>
{
    public enum IkuseiMainStates
    #region IkuseiMainState
    {
        IkuseiMainInitialize = 0,
    }
    #endregion
}
