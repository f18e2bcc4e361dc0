using Xunit;

// The game keeps its state in statics (timers, events, libraries, the engine stand-in's world).
[assembly: CollectionBehavior(DisableTestParallelization = true)]
