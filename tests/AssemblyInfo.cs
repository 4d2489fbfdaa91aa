using Xunit;

// The tests share one database, Settings.xml and the working folder, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
