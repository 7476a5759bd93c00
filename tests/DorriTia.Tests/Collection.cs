using Xunit;

// Xamarin.Forms keeps its platform in static state: one phone at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DorriTia.Tests
{
    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
    }
}
