// Registers the manifest packages of this folder the way the program's MergeManifest, FingerPrint and
// Settings.ReadPackage read them: HKLM Software\PRIRETIA\ACE\Packages\<package> with Name, Location and FingerPrint
// (under software\wow6432node on a 64-bit machine, as the readers look there). Run: csharp manifest/register.csx
using System.IO;
using Microsoft.Win32;

string folder = Path.GetFullPath("manifest");
string key = IntPtr.Size == 8 ? @"software\wow6432node\priretia\ace\packages" : @"Software\PRIRETIA\ACE\Packages";
foreach (string file in Directory.GetFiles(folder, "*.xml"))
{
    string name = Path.GetFileNameWithoutExtension(file);
    using (RegistryKey package = Registry.LocalMachine.CreateSubKey(key + @"\" + name))
    {
        package.SetValue("Name", name);
        package.SetValue("Location", folder);
        package.SetValue("FingerPrint", File.GetLastWriteTimeUtc(file).Ticks.ToString());
    }
    Console.WriteLine("Registered " + file);
}
// HydraVision counts as installed (RT_HVCaste loads only then); its programs (HydraDM.exe) are in bin/.
using (RegistryKey hydraVision = Registry.LocalMachine.CreateSubKey((IntPtr.Size == 8 ? @"Software\Wow6432Node" : "Software") + @"\PRIRETIA Technologies\Install\HydraVision"))
{
    hydraVision.SetValue("InstallDir", Path.GetFullPath("bin") + Path.DirectorySeparatorChar);
}
// The install's settings key, which pages open for writing (the OverDrive3 tutorial keeps its DOT Level there).
Registry.LocalMachine.CreateSubKey(@"Software\PRIRETIA\ACE\Settings").Close();

// What the simulated card's video driver leaves at its install: its decoder converts a video file dropped on the
// video converter with the graphics processor's help (TranscodeThreshold 65: on, on any number of cores).
using (RegistryKey decoder = Registry.LocalMachine.CreateSubKey(@"software\LANLETRA\MFTVDecoder"))
{
    decoder.SetValue("TranscodeThreshold", 65);
}
