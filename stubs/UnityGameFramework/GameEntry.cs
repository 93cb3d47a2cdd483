// Stand-in for UnityGameFramework (plain): the project only imports UnityGameFramework.Runtime; no members are called.
namespace UnityGameFramework.Runtime
{
    public static class GameEntry { }
}
