/// <summary>
/// Base state behaviour with three empty virtual hooks, each given the StateSetter driving it, for
/// subclasses to override.
/// </summary>
public class State
{
    protected string StateID;
    
    //--------------------------------------------------------------------------
    
    public virtual void PreUpdate(StateSetter setter) { }

    
    public virtual void Update(StateSetter setter) { }

    
    public virtual void PostUpdate(StateSetter setter) { }
    
}
