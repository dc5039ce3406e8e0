/*
 * Checks PckgWorker.HelpPage against a throwaway package folder under the temp path that holds
 * only fr-FR/index.htm, made per test and deleted recursively afterwards. A topic of "index" and
 * an empty topic both resolve to that page's full path. A language with no folder, or a null
 * package path, gives null.
 */
using System;
using System.IO;
using VELVIVEX.PCKGHLP.Foundation.Private;
using Xunit;

namespace VELVIVEX.Components.Tests
{
    public class HelpTests : IDisposable
    {
        private readonly string package = Path.Combine(Path.GetTempPath(), "help-" + Guid.NewGuid().ToString("N"));

        public HelpTests()
        {
            Directory.CreateDirectory(Path.Combine(package, "fr-FR"));
            File.WriteAllText(Path.Combine(package, "fr-FR", "index.htm"), "<html></html>");
        }

        public void Dispose()
        {
            Directory.Delete(package, true);
        }

        [Fact]
        public void TheIndexIsThePageOfTheRuntimesLanguage()
        {
            Assert.Equal(Path.Combine(package, "fr-FR", "index.htm"), PckgWorker.HelpPage(package, "index", "fr-FR"));
            Assert.Equal(Path.Combine(package, "fr-FR", "index.htm"), PckgWorker.HelpPage(package, string.Empty, "fr-FR"));
        }

        [Fact]
        public void NoPageOpensWithoutThePackageOrTheLanguage()
        {
            Assert.Null(PckgWorker.HelpPage(package, "index", "de-DE"));
            Assert.Null(PckgWorker.HelpPage(null, "index", "fr-FR"));
        }
    }
}
