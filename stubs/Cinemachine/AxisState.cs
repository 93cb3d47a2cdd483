// Stand-in for Cinemachine's AxisState (plain): the project only imports it (`using static`); no members are called.
namespace Cinemachine
{
    public struct AxisState { }
}
