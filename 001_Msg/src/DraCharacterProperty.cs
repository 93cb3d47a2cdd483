/// <summary>
/// The board player's character: its stats and learned skills, as handed over at set-up.
/// </summary>
public class DraCharacterProperty
{
    public CharacterPropertyBase.CharacterSimplePropertyPack BaseProperty;
    public DraCharacterSkill.CharacterSkillPack LearnedSkillList;

    public DraCharacterProperty(DraSimpleCharacterPack pack)
    {
        BaseProperty = pack.BaseProperty;
        LearnedSkillList = pack.LearnedSkillList;
    }
}
