/// <summary>
/// Generic attribute holding a maximum, a minimum and a current value of T. The constructor starts
/// Current at the maximum and stores its own runtime type in the base class's Type field.
/// </summary>
public class AttTemplate <T> : Attribute
{
    protected T MaxValue;
    protected T MinValue;
    protected T CurrentValue;

    //--------------------------------------------------------------------------

    public T Max { get { return MaxValue; } }
    public T Min { get { return MinValue; } }
    public T Current { get { return CurrentValue; } set { CurrentValue = value; } }

    //--------------------------------------------------------------------------

    public AttTemplate( string iID , T iMax , T iMin ) :base( iID )
    {
        MaxValue = CurrentValue = iMax;
        MinValue = iMin;

        Type = this.GetType();
    }

    ~AttTemplate() { }
}
