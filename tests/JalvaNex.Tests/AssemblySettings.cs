// The simulated cameras are shared by every test class: the classes run one after the other.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
