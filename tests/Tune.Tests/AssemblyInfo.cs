using Xunit;

// The engine stand-in's player loop, the app singleton and the seeded store are process-wide, so
// test classes run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
