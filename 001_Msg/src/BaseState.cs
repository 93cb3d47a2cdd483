/*
 * Generic state setter that ties a host of type T to a state machine whose state names are the
 * ToString names of enum U. Initial must run first, because UpdateState does nothing while no
 * machine is bound.
 */
using UnityEngine;

public class BaseState <T,U> : StateSetter
{
    public U InitialStateID;
    [HideInInspector]
    public T host_;

    //--------------------------------------------------------------------------
    public void Initial( T target , StateManager manager , StateSetter setter )
    {
        host_ = target;

        MyStateMachine = manager.GetStateMachine("");
        if (MyStateMachine != null)
            MyStateMachine.BindCharacter(setter);


        // With AutoStart on, the machine enters InitialStateID right after binding, using the enum
        // member's name.
        if (AutoStart)
            base.ChangeState(InitialStateID.ToString());
    }
    //--------------------------------------------------------------------------

    public void UpdateState()
    {
        if (MyStateMachine == null)
            return;

        MyStateMachine.UpdateState();
    }

    //--------------------------------------------------------------------------

    public void ChangeState(U target)
    {
        Debug.Log(target.ToString());
        base.ChangeState(target.ToString());
    }
}
