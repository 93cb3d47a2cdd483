// Working replacement for RSG.PromiseState: the life of a promise.
namespace RSG
{
    public enum PromiseState
    {
        Pending,
        Rejected,
        Resolved,
    }
}
