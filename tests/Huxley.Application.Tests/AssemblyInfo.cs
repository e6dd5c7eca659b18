using Xunit;

// Tests that start the program build its windows in domains of their own; Mono's Windows Forms
// can't set up two at once in one process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
