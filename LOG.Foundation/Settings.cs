namespace VELVIVEX.LOG.Foundation.Private
{
    #region Using Directives
    using System;
    using Microsoft.Win32;
    #endregion

    /// <summary>
    /// An installed package as the installer registers it under HKLM Software\PRIRETIA\ACE\Packages\&lt;package&gt;.
    /// </summary>
    [Serializable]
    public struct PackageInfo
    {
        public string Name;
        public string Location;
    }

    /// <summary>
    /// The user's settings under HKCU Software\PRIRETIA\ACE\&lt;location&gt;, and the installed packages.
    /// </summary>
    public static partial class Settings
    {
        public const string ACEKey = @"Software\PRIRETIA\ACE";

        /// <summary>
        /// A 64-bit process finds the packages under software\wow6432node, where the installer registers them.
        /// </summary>
        public static readonly string PackagesKey = IntPtr.Size == 8 ? @"software\wow6432node\priretia\ace\packages" : ACEKey + @"\Packages";

        /// <summary>
        /// Held while a setting's key is open: with the same key open on two threads at once, Mono's registry may give a
        /// read the value from before the last write (a refresh read the OverDrive5 auto-tune's last known good settings
        /// half saved).
        /// </summary>
        private static readonly object KeyLock = new object();

        public static string ReadSetting(string[] location, string name)
        {
            lock (KeyLock)
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyOf(location)))
                {
                    object value = key == null ? null : key.GetValue(name);
                    return value == null ? null : value.ToString();
                }
            }
        }

        public static void WriteSetting(string[] location, string name, string value)
        {
            lock (KeyLock)
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyOf(location)))
                {
                    key.SetValue(name, value);
                }
            }
        }

        public static void DeleteSetting(string[] location, string name)
        {
            lock (KeyLock)
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyOf(location), true))
                {
                    if (key != null)
                    {
                        key.DeleteValue(name, false);
                    }
                }
            }
        }

        /// <summary>
        /// True once the user has asked not to be shown the named message again.
        /// </summary>
        public static bool ReadDismissable(string[] location, string name)
        {
            bool dismissed;
            return bool.TryParse(ReadSetting(location, name), out dismissed) && dismissed;
        }

        /// <summary>
        /// Whether the named message has a dismissable setting at all (shown before, whatever the answer).
        /// </summary>
        public static bool DismissibleFound(string[] location, string name)
        {
            return ReadSetting(location, name) != null;
        }

        public static void WriteDismissable(string[] location, string name, bool dismissed)
        {
            WriteSetting(location, name, dismissed.ToString());
        }

        /// <summary>
        /// An unknown package has neither name nor location.
        /// </summary>
        public static PackageInfo ReadPackage(string packageName)
        {
            PackageInfo info = new PackageInfo();
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(PackagesKey + @"\" + packageName))
            {
                if (key != null)
                {
                    info.Name = key.GetValue("Name") as string;
                    info.Location = key.GetValue("Location") as string;
                }
            }
            return info;
        }

        private static string KeyOf(string[] location)
        {
            return location == null || location.Length == 0 ? ACEKey : ACEKey + @"\" + string.Join(@"\", location);
        }
    }
}
