using VELVIVEX.CLI.Foundation;
using Xunit;

namespace VELVIVEX.Trunk.Tests
{
    public class PartialManifestTests
    {
        [Fact]
        public void A_manifest_whose_read_stops_partway_is_not_read()
        {
            // the second component lacks its company: the read stops there, and the program must not start on the first alone
            bool read;
            ManifestTests.Read(
                "<ace version=\"1\">" +
                "<component name=\"Reverting\" company=\"PRIRETIA\" multiInstance=\"false\"><location file=\"CLI.Component.Reverting\" ext=\"dll\"/></component>" +
                "<component name=\"Wizard\" multiInstance=\"false\"><location file=\"CLI.Component.Wizard\" ext=\"dll\"/></component>" +
                "</ace>", out read);

            Assert.False(read);
        }
    }
}
