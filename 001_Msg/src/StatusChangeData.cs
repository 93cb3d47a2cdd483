/*
 * Carries a new character property set, new red, blue and green fragment counts and a message, all
 * non-null by default.
 */
using UnityEngine;

public class StatusChangeData
{
    public CharacterPropertyBase.CharacterBaseProperty NewProperty = new CharacterPropertyBase.CharacterBaseProperty();
    public FragmentInfo NewFragmentInfo = new FragmentInfo();
    public string Message = "";

    public class FragmentInfo
    {
        public int Red;
        public int Blue;
        public int Green;
    }
}
