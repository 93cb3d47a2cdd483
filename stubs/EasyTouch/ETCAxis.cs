// Stand-in for EasyTouch Controls' axis (plain): the axis value as stored.
[System.Serializable]
public class ETCAxis
{
    public float axisValue;
}
