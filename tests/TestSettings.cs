using Xunit;

// The repositories, the importers' service point and the session-manager configuration are static in the program:
// the test classes share them, so they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
