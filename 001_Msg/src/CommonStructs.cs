/*
 * Serializable bundles for a character's current and base properties with learned skills, and for
 * a skill ID with its level, plus an internal four-edge float rectangle.
 */
using UnityEngine;

[System.Serializable]
public struct DraSimpleCharacterPack
{
    public CharacterPropertyBase.CharacterSimplePropertyPack DataProperty;
    public CharacterPropertyBase.CharacterSimplePropertyPack BaseProperty;
    public DraCharacterSkill.CharacterSkillPack LearnedSkillList;
}

[System.Serializable]
public struct DraSimpleSkill
{
    public int id;
    public int Level;
}

internal struct Position
{
    public float Top;
    public float Bottom;
    public float Left;
    public float Right;
}
