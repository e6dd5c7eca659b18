using Xunit;
namespace VALNEVIK.Huxley.Application.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void Runs() { Assert.True(true); }
    }
}
