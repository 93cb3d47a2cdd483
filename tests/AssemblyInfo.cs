using Xunit;

// The engine stand-in's loop and the game's singletons are static: test classes run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
