// Stand-in for CnControls (plain): the project only imports the CnControls namespace; no members are called.
namespace CnControls
{
    public static class CnInputManager { }
}
