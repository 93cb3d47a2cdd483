/*
 * Serializable enemy description consumed by BattleCharacterSlot.SetData: ID, sprite, display
 * name, base property and skill list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using static CharacterPropertyBase;


[Serializable]
public class BattleUiEnemyData
{
    public int id;
    public Sprite Sprite;
    public String Name;
    public CharacterBaseProperty newProperty;
    public List<DraCharacterSkill.SkillNamePack> newUsableSkillList;
}
