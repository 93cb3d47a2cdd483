/// <summary>
/// Skill categories used as card ids. BATTLERDEBUFF is the mask card, which cancels a
/// treasure-chest trap when held.
/// </summary>
public enum SkillCategory
{
    BATTLERDEBUFF = (int)DraIkuseiEnums.Card.IKUSEI_CARD_Maasuku,
}
