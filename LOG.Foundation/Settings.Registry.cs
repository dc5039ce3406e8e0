namespace VELVIVEX.LOG.Foundation.Private
{
    #region Using Directives
    using Microsoft.Win32;
    #endregion

    /// <summary>
    /// The registry hive a machine-wide value is read from.
    /// </summary>
    public enum HKEYTYPE
    {
        LOCAL_MACHINE
    }

    public static partial class Settings
    {
        /// <summary>
        /// The named value under keyPath of the hive, as a string; null when the key or the value is
        /// missing.
        /// </summary>
        public static string ReadRegistry(HKEYTYPE hive, string keyPath, string name)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyPath))
            {
                object value = key == null ? null : key.GetValue(name);
                return value == null ? null : value.ToString();
            }
        }
    }
}
