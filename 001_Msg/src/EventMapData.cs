/// <summary>
/// Usami flower groups recorded by board tiles.
/// </summary>
public class EventMapData
{
    public static class Type
    {
        public const int FRIEND = (int)UsamiConditionId.UsamiCondition_ClearEntrance;
        public const int LEVEL_UP = 24;
    }
}
