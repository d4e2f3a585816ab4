using Xunit;

// The engine stand-in is one static world: tests run one at a time, each on a scene that
// Scene.Build makes after resetting the engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
