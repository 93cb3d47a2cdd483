// Stand-in for I2 Localization (plain): the project only imports the I2.Loc namespace; no members are called.
namespace I2.Loc
{
    public static class LocalizationManager { }
}
