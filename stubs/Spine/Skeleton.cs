// Stand-in for the Spine runtime (plain): the project only imports the Spine namespace; no members are called.
namespace Spine
{
    public class Skeleton { }
}
