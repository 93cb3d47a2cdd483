/*
 * Base for tile behaviors; keeps the type and a description, generated when the given text is
 * shorter than two characters.
 */
using UnityEngine;

public abstract class MasuBehaviorBase : MasuBehavior
{
    public MasuType masuType;
    string descript;

    public MasuBehaviorBase(MasuType newType, string newDescript = "")
    {
        this.masuType = newType;
        if (newDescript.Length > 1)
        {
            descript = newDescript;
        }
        else
        {
            descript = $"#Masu Type : {newType.ToString()} Masu";
        }
    }

    public void descriptSelf()
    {
        Debug.Log(descript);
    }

    public string GetDescript()
    {
        return descript;
    }

    /// <summary>
    /// Masu.GetMasuType returns this, not Masu's own masuType field.
    /// </summary>
    public MasuType getType()
    {
        return masuType;
    }
}
