using VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared;
using Xunit;

namespace VELVIVEX.DeviceTV.Tests
{
    /// <summary>
    /// The TV2 settings' values as their text form carries them: a setting's Value is written as ToString
    /// gives it and read back through TryParse.
    /// </summary>
    public sealed class TV2ValueTextTests
    {
        [Fact]
        public void ScreenSizeReadsBackItsOwnText()
        {
            ScreenSize size = new ScreenSize(true, false, 20, -20, 5, 10, -10, -3);
            ScreenSize read;
            Assert.True(ScreenSize.TryParse(size.ToString(), out read));
            Assert.True(size.Equals(read));
        }
    }
}
