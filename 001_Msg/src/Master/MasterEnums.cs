/*
 * Language and platform codes with explicit numbers; PlatformType skips value 4.
 */
namespace Master
{
    public enum LangType
    {
        Ja = 0,
        ZhTw = 1,
        En = 2,
    }

    public enum PlatformType
    {
        Switch = 0,
        Steam = 1,
        Wsa = 2,
        Ps4 = 3,
        Android = 5,
        Ios = 6,
    }
}
