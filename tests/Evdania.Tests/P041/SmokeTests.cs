using Xunit;
namespace Evdania.Tests.P041
{
    public class SmokeTests
    {
        [Fact]
        public void Runs() { Assert.True(true); }
    }
}
