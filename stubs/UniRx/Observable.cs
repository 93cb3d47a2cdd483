// Stand-in for UniRx (plain): the project only imports the UniRx namespace; no members are called.
namespace UniRx
{
    public static class Observable { }
}
