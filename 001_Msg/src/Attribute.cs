/*
 * Base attribute that stores an ID string and a Type, read back through GetID and GetAttType. Type
 * stays null until a subclass constructor assigns it.
 */
using System;

public class Attribute
{
    //--------------------------------------------------------------------------

    protected string AttributeID;
    protected Type   Type;

    //--------------------------------------------------------------------------

    public Attribute( string iID )
    {
        AttributeID = iID;
    }

    ~Attribute() { }

    //--------------------------------------------------------------------------

    public string GetID()
    {
        return AttributeID;
    }

    public Type GetAttType() { return Type; }
}
