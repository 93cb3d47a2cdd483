/// <summary>
/// Gacha's state setter; its state names are the GachaStates member names.
/// </summary>
public class GachaState : BaseState<Gacha, GachaState.GachaStates>
{
    public enum GachaStates
    {
       GachaInitialize,
       GachaMenu,
       GachaStartGacha,
       GachaPutCoin,
       GachaTurnHandle,
       GachaShowResult,
       GachaEndGacha,
    }
}
