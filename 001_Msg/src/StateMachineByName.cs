using System.Collections.Generic;

/// <summary>
/// States by name, run for one bound StateSetter. ChangeState takes effect on the next UpdateState:
/// PostUpdate of the old state, then LastState and PreUpdate of the new one; Update runs every
/// UpdateState while no change is pending. (The generic StateMachine&lt;Mode&gt; is another class.)
/// </summary>
public class StateMachine
{
    public string Name { get; private set; }

    Dictionary<string, State> states_ = new Dictionary<string, State>();
    StateSetter setter_;
    State current_;
    string next_;

    public StateMachine(string name)
    {
        Name = name;
    }

    public void AddState(string stateName, State state)
    {
        states_[stateName] = state;
    }

    public void BindCharacter(StateSetter setter)
    {
        setter_ = setter;
    }

    public void ChangeState(string stateName)
    {
        next_ = stateName;
    }

    public void UpdateState()
    {
        if (next_ != null)
        {
            var name = next_;
            var next = states_[name];
            next_ = null;
            current_?.PostUpdate(setter_);
            current_ = next;
            setter_.LastState = name;
            current_.PreUpdate(setter_);
        }
        if (next_ == null)
        {
            current_?.Update(setter_);
        }
    }
}
