using Xunit;

// The stand-in server listens on the one https port the client knows, and the device and the
// client keep process-wide state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
