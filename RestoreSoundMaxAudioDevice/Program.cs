using System;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace RestoreSoundMaxAudioDevice
{
    /// <summary>
    /// Needs write access to HKEY_LOCAL_MACHINE and HKEY_USERS; without it every entry is silently
    /// skipped.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            RegistryKey key;

            // Restore the friendly names by changing the registry strings to "SoundMAX HD Audio".
            string[] subKeyNames = new string[] {
                @"SYSTEM\ControlSet001\Control\DeviceClasses\{d6c5066e-72c1-11d2-9755-0000f8004788}\##?#SW#{a7c7a5b0-5af3-11d1-9ced-00a024bf0407}#{9B365890-165F-11D0-A195-0020AFD156E4}#{d6c5066e-72c1-11d2-9755-0000f8004788}\#SAD2\Device Parameters",
                @"SYSTEM\ControlSet001\Control\DeviceClasses\{d6c50674-72c1-11d2-9755-0000f8004788}\##?#SW#{a7c7a5b0-5af3-11d1-9ced-00a024bf0407}#{9B365890-165F-11D0-A195-0020AFD156E4}#{d6c50674-72c1-11d2-9755-0000f8004788}\#SAD4\Device Parameters",
                @"SYSTEM\CurrentControlSet\Control\DeviceClasses\{d6c5066e-72c1-11d2-9755-0000f8004788}\##?#SW#{a7c7a5b0-5af3-11d1-9ced-00a024bf0407}#{9B365890-165F-11D0-A195-0020AFD156E4}#{d6c5066e-72c1-11d2-9755-0000f8004788}\#SAD2\Device Parameters",
                @"SYSTEM\CurrentControlSet\Control\DeviceClasses\{d6c50674-72c1-11d2-9755-0000f8004788}\##?#SW#{a7c7a5b0-5af3-11d1-9ced-00a024bf0407}#{9B365890-165F-11D0-A195-0020AFD156E4}#{d6c50674-72c1-11d2-9755-0000f8004788}\#SAD4\Device Parameters"
            };

            foreach (string subKeyName in subKeyNames)
            {
                // OpenSubKey returns null when the path does not exist, so absent control sets or
                // devices are skipped rather than created.
                key = Registry.LocalMachine.OpenSubKey(subKeyName, writable: true);

                if (key != null)
                {
                    try
                    {
                        // Errors on a single write are swallowed so the remaining paths are still
                        // tried.
                        key.SetValue("FriendlyName", "SoundMAX HD Audio", RegistryValueKind.String);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // Matches an "S" followed by exactly seven dash-number groups anywhere in the name, so
            // a name like "S-1-5-21-1-2-3-1001" qualifies. IsMatch is unanchored, so a longer name
            // such as one ending in "_Classes" also matches. Case is ignored, as Mono's registry gives
            // the key names in lower case.
            Regex regex = new Regex(@"S(-[0-9]+){7}", RegexOptions.IgnoreCase);
            string[] sidKeyNames = Registry.Users.GetSubKeyNames();

            // Restore the audio device by setting SoundMAX HD Audio as the preferred audio device. The problem doesn't get fixed unless you modify the SID key.
            int i;
            for (i = 0; i < sidKeyNames.Length; i++)
            {
                if (regex.IsMatch(sidKeyNames[i]))
                {
                    key = Registry.Users.OpenSubKey(sidKeyNames[i] + @"\Software\Microsoft\Multimedia\Sound Mapper", writable: true);

                    if (key != null)
                    {
                        try
                        {
                            key.SetValue("Playback", "SoundMAX HD Audio", RegistryValueKind.String);
                            // Written as a DWORD zero; a different value kind would store a
                            // different registry type.
                            key.SetValue("PreferredOnly", 0, RegistryValueKind.DWord);                            
                        }
                        catch (Exception)
                        {
                        }
                    }

                    // Stops after the first SID that matches the pattern, even when its Sound
                    // Mapper key is missing, so later matching accounts are never touched.
                    break;
                }
            }
        }
    }
}
