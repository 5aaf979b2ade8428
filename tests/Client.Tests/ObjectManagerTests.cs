using Lanvivio.Client;
using Xunit;

namespace Client.Tests
{
    /// <summary>
    /// Invoke results as the client manager hands them on, through its object manager.
    /// </summary>
    public class ObjectManagerTests
    {
        [Fact]
        public void AnArrayOfNumbersIsPassedThroughUnchanged()
        {
            long[] ids = { 501, 502 };

            Assert.Same(ids, new ObjectManager().convertToSurrogate(ids));
        }
    }
}
