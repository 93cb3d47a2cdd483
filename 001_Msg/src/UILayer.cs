/// <summary>
/// Unity layers used by the UI cameras.
/// </summary>
public enum UILayer
{
    MainChara = 29,
}
