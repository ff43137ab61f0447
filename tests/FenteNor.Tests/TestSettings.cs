using Xunit;

// The tests share process-wide state: the log writer, the registry and the serializers' type maps.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
