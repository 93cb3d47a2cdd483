/// <summary>
/// Carries the party index, slot index, party page and member info into the member select modal.
/// </summary>
public class DraBattlePartyMembetSelectModalOption
{
    public int PartyIndex;
	public int CharacterIndex;
	public DraBattlePartyPage page;
	public DraBattlePartyPageMemberInfo info;
}
