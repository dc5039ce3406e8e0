/*
 * Runs two command-line programs as child processes in a sandbox under a unique temp root. Each
 * process shares one Mono registry file folder and uses bob's home. The registry is prepared and
 * read back with the csharp tool. WriteShortcut builds minimal .lnk files for the remover to
 * inspect. Each test instance makes the root and two profile Desktop folders, and Dispose deletes
 * the root.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;

namespace OtherPrograms.Tests
{
    /// <summary>
    /// Runs bin/VelviVexRemover.exe and bin/RestoreSoundMaxAudioDevice.exe as a user would, each with a Mono
    /// registry, a home and profile folders of its own (MONO_REGISTRY_PATH, HOME, USER); the registry is set up and
    /// read through `csharp`, in processes that share that environment.
    /// </summary>
    public sealed class OtherProgramsTests : IDisposable
    {
        /// <summary>
        /// Bin is the test's base directory, where the programs run; Top is its parent, the working
        /// directory for csharp and the manifest script.
        /// </summary>
        private static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        private static readonly string Top = Path.GetFullPath(Path.Combine(Bin, ".."));
        /// <summary>
        /// A new GUID per test instance keeps each sandbox apart; Dispose deletes it recursively.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "OtherPrograms.Tests." + Guid.NewGuid().ToString("N"));
        private readonly string bob, alice;

        public OtherProgramsTests()
        {
            bob = Path.Combine(root, "users", "bob");
            alice = Path.Combine(root, "users", "alice");
            Directory.CreateDirectory(Path.Combine(bob, "Desktop"));
            Directory.CreateDirectory(Path.Combine(alice, "Desktop"));
        }

        public void Dispose()
        {
            Directory.Delete(root, true);
        }

        /// <summary>
        /// Every child gets HOME and USER for bob and the shared registry path. MONO_IOMAP=all
        /// makes Mono match paths without regard to case. Removing the XDG variables makes data and
        /// settings fall back under HOME (.local/share, .config).
        /// </summary>
        private string Run(string program, string arguments, string workingDirectory)
        {
            var start = new ProcessStartInfo(program, arguments)
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true,
                WorkingDirectory = workingDirectory
            };
            start.EnvironmentVariables["HOME"] = bob;
            start.EnvironmentVariables["USER"] = "bob";
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(root, "machine-registry");
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            start.EnvironmentVariables.Remove("XDG_DATA_HOME");
            start.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
            using (Process process = Process.Start(start))
            {
                // Both streams are read before waiting, and the combined text becomes the failure
                // message when the exit code is not 0.
                string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                Assert.True(process.WaitForExit(60000), program + " " + arguments);
                Assert.True(process.ExitCode == 0, output);
                return output.Trim();
            }
        }

        private string CSharp(string statements)
        {
            // The statements are wrapped in single quotes for -e, so they must not contain a
            // single quote themselves.
            return Run("csharp", "-e '" + statements + "'", Top);
        }

        /// <summary>A shell link (.lnk) whose link information gives the target as a local path.</summary>
        private static void WriteShortcut(string path, string target)
        {
            // Volume ID bytes, written into the link info as given.
            byte[] volume = { 0x11, 0, 0, 0, 3, 0, 0, 0, 0, 0, 0, 0, 0x10, 0, 0, 0, 0 };
            byte[] basePath = Encoding.Default.GetBytes(target + "\0");
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                // Shell link header: the size 0x4C, the link CLSID, then flags with only
                // HasLinkInfo set. The other 0x4C-0x18 bytes stay zero, since size, CLSID and
                // flags fill 0x18 bytes.
                writer.Write(0x4C);
                writer.Write(new Guid("00021401-0000-0000-C000-000000000046").ToByteArray());
                writer.Write(0x02);                                   // HasLinkInfo
                writer.Write(new byte[0x4C - 0x18]);
                // The LinkInfo header is seven ints, 0x1C bytes: total size, header size, flags,
                // volume offset, base path offset, network offset and suffix offset.
                int header = 0x1C;
                // Total size covers the header, the volume, the NUL-ended path and a final zero
                // byte. For "/usr/bin/vi": 28 + 17 + 12 + 1 = 58.
                writer.Write(header + volume.Length + basePath.Length + 1);
                writer.Write(header);
                writer.Write(1);                                      // VolumeIDAndLocalBasePath
                writer.Write(header);
                writer.Write(header + volume.Length);
                writer.Write(0);
                // The suffix offset points at the final zero byte, an empty common path suffix.
                writer.Write(header + volume.Length + basePath.Length);
                writer.Write(volume);
                writer.Write(basePath);
                writer.Write((byte)0);
            }
        }

        [Fact]
        public void RemoverClearsTheKeysDataFoldersAndShortcutsOfEveryProfile()
        {
            // The manifest script registers the machine keys first, so the remover finds them.
            Run("csharp", "manifest/register.csx", Top);
            CSharp(@"Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@""Software\PRIRETIA\ACE\Runtime"").Close();");
            string bobData = Path.Combine(bob, ".local", "share", "PRIRETIA", "ACE");
            string aliceSettings = Path.Combine(alice, ".config", "PRIRETIA", "ACE");
            Directory.CreateDirectory(bobData);
            Directory.CreateDirectory(aliceSettings);
            File.WriteAllText(Path.Combine(bobData, "ACE.log"), "log");
            // This shortcut targets the log inside bob's data folder, not the program folder, and
            // must still be removed.
            WriteShortcut(Path.Combine(bob, "Desktop", "Control Centre Log.lnk"), Path.Combine(bobData, "ACE.log"));
            WriteShortcut(Path.Combine(alice, "Desktop", "Control Centre.lnk"), "/opt/PRIRETIA/ACE/CLI.EXE.exe");
            WriteShortcut(Path.Combine(bob, "Desktop", "Editor.lnk"), "/usr/bin/vi");

            Run("mono", "VelviVexRemover.exe", Bin);

            // Prints one True/False each for the HKLM ACE key, the lowercase wow6432node packages
            // key and the HKCU ACE key; all three must be gone.
            Assert.Equal("False False False", CSharp(
                @"System.Console.WriteLine(string.Join("" "", new[] { Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@""Software\PRIRETIA\ACE"") != null, " +
                @"Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@""software\wow6432node\priretia\ace\packages"") != null, " +
                @"Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@""Software\PRIRETIA\ACE"") != null }));"));
            Assert.False(Directory.Exists(bobData));
            Assert.False(Directory.Exists(aliceSettings));
            // Only the shortcut whose target is outside ACE remains.
            Assert.Equal(new[] { Path.Combine(bob, "Desktop", "Editor.lnk") }, Directory.GetFiles(Path.Combine(bob, "Desktop")));
            Assert.Empty(Directory.GetFiles(Path.Combine(alice, "Desktop")));
        }

        [Fact]
        public void RemoverKeepsShortcutsOfOtherSoftwareWhoseTargetMerelyContainsAce()
        {
            Run("csharp", "manifest/register.csx", Top);
            // The target's folder and file names contain "ACE" only inside other words, and the
            // shortcut must survive.
            WriteShortcut(Path.Combine(bob, "Desktop", "Space Race.lnk"), "/opt/SPACE Race/RACE.exe");
            WriteShortcut(Path.Combine(alice, "Desktop", "Control Centre.lnk"), "/opt/PRIRETIA/ACE/CLI.EXE.exe");

            Run("mono", "VelviVexRemover.exe", Bin);

            Assert.Equal(new[] { Path.Combine(bob, "Desktop", "Space Race.lnk") }, Directory.GetFiles(Path.Combine(bob, "Desktop")));
            Assert.Empty(Directory.GetFiles(Path.Combine(alice, "Desktop")));
        }

        [Fact]
        public void SoundMaxToolRenamesThePresentDevicesAndPrefersThemForTheFirstUser()
        {
            const string device = @"SYSTEM\CurrentControlSet\Control\DeviceClasses\{d6c5066e-72c1-11d2-9755-0000f8004788}\##?#SW#{a7c7a5b0-5af3-11d1-9ced-00a024bf0407}#{9B365890-165F-11D0-A195-0020AFD156E4}#{d6c5066e-72c1-11d2-9755-0000f8004788}\#SAD2\Device Parameters";
            const string mapper = @"S-1-5-21-100-200-300-1001\Software\Microsoft\Multimedia\Sound Mapper";
            // Seeds the device's FriendlyName, plus the user's Sound Mapper Playback value and
            // PreferredOnly set to 1.
            CSharp(@"var k = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@""" + device + @"""); k.SetValue(""FriendlyName"", ""Speakers""); k.Close();" +
                   @"k = Microsoft.Win32.Registry.Users.CreateSubKey(@""" + mapper + @"""); k.SetValue(""Playback"", ""HDMI""); k.SetValue(""PreferredOnly"", 1); k.Close();");

            Run("mono", "RestoreSoundMaxAudioDevice.exe", Bin);

            // Both names must become "SoundMAX HD Audio" and PreferredOnly 0, and no
            // SYSTEM\ControlSet001 key may be created.
            Assert.Equal("SoundMAX HD Audio|SoundMAX HD Audio|0|False", CSharp(
                @"var u = Microsoft.Win32.Registry.Users.OpenSubKey(@""" + mapper + @""");" +
                @"System.Console.WriteLine(Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@""" + device + @""").GetValue(""FriendlyName"") + ""|"" + u.GetValue(""Playback"") + ""|"" + u.GetValue(""PreferredOnly"") + ""|"" + " +
                @"(Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@""SYSTEM\ControlSet001"") != null));"));
        }
    }
}
