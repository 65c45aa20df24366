using Xunit;

// The stand-in device is state shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
