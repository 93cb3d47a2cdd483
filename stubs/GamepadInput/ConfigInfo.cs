// Stand-in for the GamepadInput library's ConfigInfo (plain): the platform the pads are read for.
namespace GamepadInput
{
    public static class ConfigInfo
    {
        public enum PlatformKind { Standalone, Switch }

        public static PlatformKind Platform = PlatformKind.Standalone;
    }
}
