namespace VELVIVEX.LOG.Foundation.Private
{
    #region Using Directives
    using System;
    using System.Collections.Generic;
    using Microsoft.Win32;
    #endregion

    /// <summary>
    /// One named value of a settings key (Settings.ReadSettings).
    /// </summary>
    [Serializable]
    public struct RegistrySetting
    {
        public string Name;
    }

    public static partial class Settings
    {
        /// <summary>
        /// The values under HKCU Software\PRIRETIA\ACE\&lt;location&gt;; none when the key is missing.
        /// </summary>
        public static RegistrySetting[] ReadSettings(string[] location)
        {
            List<RegistrySetting> settings = new List<RegistrySetting>();
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyOf(location)))
            {
                if (key != null)
                {
                    foreach (string name in key.GetValueNames())
                    {
                        settings.Add(new RegistrySetting { Name = name });
                    }
                }
            }
            return settings.ToArray();
        }
    }
}
