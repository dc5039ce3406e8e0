using Xunit;

namespace VELVIVEX.Trunk.Tests
{
    public class PlaceholderTests
    {
        [Fact]
        public void Services_log_folder_exists()
        {
            Assert.True(System.IO.Directory.Exists(VELVIVEX.LOG.Foundation.Services.LocalAppDataPath));
        }
    }
}
