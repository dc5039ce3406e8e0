/*
 * Checks the start command that Communications.MOMStartInfo builds for a request, and that CallMOM
 * refuses requests for which no command exists.
 */
using System.Diagnostics;
using System.IO;
using VELVIVEX.LOG.Foundation;
using Xunit;

namespace VELVIVEX.Runtime.Tests
{
    public class CommunicationsTests
    {
        private static readonly string Exe = Path.Combine(Host.Bin, "CLI.EXE.exe");

        [Fact]
        public void CallMOM_Start_runs_cli_exe_from_the_program_folder_with_the_component_and_its_arguments()
        {
            // Start is dropped: mono runs the executable path, then the component and its
            // arguments, with the one containing a space quoted, from Host.Bin without the shell.
            ProcessStartInfo start = Communications.MOMStartInfo(new[] { "Start", "Load", "ProfileName=My Evening", "-hide" });

            Assert.Equal("mono", start.FileName);
            Assert.Equal(Exe + " Load \"ProfileName=My Evening\" -hide", start.Arguments);
            Assert.Equal(Host.Bin, start.WorkingDirectory);
            Assert.False(start.UseShellExecute);
        }

        [Fact]
        public void Restart_runs_the_component_of_this_process_again()
        {
            string name = Services.Name;
            // Services.Name is process-wide, so it is swapped in here and restored in finally.
            Services.Name = "Runtime";
            try
            {
                Assert.Equal(Exe + " Runtime", Communications.MOMStartInfo(new[] { "Restart" }).Arguments);
            }
            finally
            {
                Services.Name = name;
            }
        }

        [Theory]
        [InlineData(new object[] { new[] { "quiesce" } })]
        [InlineData(new object[] { new[] { "Start" } })]
        [InlineData(new object[] { new string[0] })]
        public void A_request_the_host_does_not_know_starts_nothing(string[] request)
        {
            // An unknown verb, Start with no component, and an empty request all give null, and
            // CallMOM then returns false.
            Assert.Null(Communications.MOMStartInfo(request));
            Assert.False(Communications.CallMOM(request));
        }
    }
}
