/// <summary>
/// Usami flower groups recorded by the treasure chest.
/// </summary>
public class UsamiRecodeData
{
    public enum UsamiRecodeType
    {
        GetTreasureChestEquip = (int)UsamiConditionId.UsamiCondition_GetNewSystem,
        DiggingCoin = (int)UsamiConditionId.UsamiCondition_GetMOKUZOUNendCoin,
    }
}
