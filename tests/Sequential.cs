// The game keeps static state, so its tests run one at a time.
[assembly: Xunit.CollectionBehavior (DisableTestParallelization = true)]
