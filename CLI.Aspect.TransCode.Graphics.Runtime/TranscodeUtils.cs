/*
 * Stores one integer registry value, named by AttributeName under "software" plus the two prefix
 * subkeys, and turns it into drag-and-drop acceleration flags. Availability is only whether that
 * value exists as an int under LocalMachine. The current setting is read from CurrentUser and the
 * default from LocalMachine, and a stored value of 2 or more counts as enabled. Writes go to
 * CurrentUser, and a 64-bit process also writes them under the wow6432node path. Exceptions raised
 * while opening, reading or writing keys are logged and not rethrown, so a failed read yields null
 * and a failed write leaves nothing behind.
 */
namespace VELVIVEX.CLI.Aspect.TransCode.Graphics.Runtime
{
    using System;
    using VELVIVEX.CLI.Foundation;
    using Microsoft.Win32;
    using VELVIVEX.LOG.Foundation;
    using System.Globalization;
    using VELVIVEX.LOG;

    public static class TranscodeUtils
    {
        /// <summary>
        /// ReadRegistry handles only LocalMachine and CurrentUser, and WriteRegistry handles only
        /// CurrentUser; any other member reaches the throw inside their try blocks, where it is
        /// logged.
        /// </summary>
        public enum HKEYTYPE
        {
          Unknown = -1,
          ClassesRoot,
          CurrentConfig,
          CurrentUser,
          DynData,
          LocalMachine,
          PerformanceData,
          Users,
        }

        /// <summary>
        /// Fallback path used on 64-bit processes when the plain "software" key cannot be opened,
        /// and the second target for every write.
        /// </summary>
        private static readonly string Software_Wow6432Node_Name = @"software\wow6432node";
        private static readonly string Software_Name = @"software";
        private static readonly string[] PrefixPath = { "LANLETRA", "MFTVDecoder" };
        private static readonly string AttributeName = "TranscodeThreshold";
        /// <summary>
        /// Anything read as 2 or more (Decoder2Core) means enabled. Enabling writes 65
        /// (DecoderNCore) and disabling writes 0.
        /// </summary>
        private static readonly int DecoderDisabled = 0;
        private static readonly int Decoder2Core = 2;
        private static readonly int DecoderNCore = 65;

        public static bool IsDragAndDropAvailable()
        {
            bool ddUsageValue = false;
            object readRegistryRequest = ReadRegistry(HKEYTYPE.LocalMachine, Software_Name, PrefixPath, AttributeName);
            // The value itself is not inspected, so a stored 0 still counts as available; a
            // missing key or a non-int value does not.
            if ((readRegistryRequest != null) && (readRegistryRequest is int))
            {
                ddUsageValue = true;
            }

            return ddUsageValue;
        }

        /// <summary>
        /// Returns true only when the LocalMachine default is an int. currentValue can still be set
        /// from CurrentUser when that read fails.
        /// </summary>
        public static bool ReadDragAndDropSettings(out bool currentValue, out bool defaultValue)
        {
            bool readSucceeeded = false;
            
            currentValue = false;
            defaultValue = false;
            
            int value = -1;

            object readCurrentValRequest = ReadRegistry(HKEYTYPE.CurrentUser, Software_Name, PrefixPath, AttributeName);
            if ((readCurrentValRequest != null) && (readCurrentValRequest is int))
            {
                value = (int)readCurrentValRequest;
                // For example, 2 or 65 gives true, and 0 or 1 gives false.
                currentValue = value >= Decoder2Core ? true : false;
            }

            object readDefaultValRequest = ReadRegistry(HKEYTYPE.LocalMachine, Software_Name, PrefixPath, AttributeName);
            if ((readDefaultValRequest != null) && (readDefaultValRequest is int))
            {
                value = (int)readDefaultValRequest;
                // A default of 2 or more is normalized to 65 before it can be copied to the user
                // key, so a default of 3 is written as 65. Values below 2 pass through unchanged.
                if (value >= Decoder2Core)
                {
                    value = DecoderNCore;
                }
                else if (value == DecoderDisabled)
                {
                    value = DecoderDisabled;
                }

                defaultValue = value >= Decoder2Core ? true : false;

                // With no CurrentUser value yet, the user setting is seeded from the normalized
                // default and written back, so later reads find it. This seeding happens only when
                // the LocalMachine value exists.
                if (null == readCurrentValRequest)
                {
                    currentValue = defaultValue;
                    WriteRegistryToDriverPath(value);
                }

                readSucceeeded = true;
            }

            return readSucceeeded;
        }

        public static void SetAccelaration(bool isEnable)
        {
            int enableSetting = -1;
            if (isEnable)
            {
                enableSetting = DecoderNCore;
            }
            else
            {
                enableSetting = DecoderDisabled;
            }

            // Both outcomes go to the CurrentUser key; LocalMachine is never written here.
            WriteRegistryToDriverPath(enableSetting);
        }

        /// <summary>
        /// Argument checks run before the try, so null arguments are reported through LogMessages
        /// instead of being swallowed by the catch below.
        /// </summary>
        private static object ReadRegistry(HKEYTYPE keyType, string location, string[] Prefixes, string Name)
        {
            if (null == location)
            {
                LogMessages.ReportNullArgumentAndThrowException("location");
            }

            if (null == Prefixes)
            {
                LogMessages.ReportNullArgumentAndThrowException("Prefixes");
            }

            if (null == Name)
            {
                LogMessages.ReportNullArgumentAndThrowException("Name");
            }

            object registryValue = null;
            RegistryKey rKey = null;
            try
            {
                switch (keyType)
                {
                    case HKEYTYPE.LocalMachine:
                        rKey = Registry.LocalMachine.OpenSubKey(GetLocation(location, Prefixes));
                        if (null == rKey)
                        {
                            // A 64-bit process retries with "software" replaced by
                            // "software\wow6432node", lowercased first. The retry is skipped if
                            // the path already contains that segment. For example, "software"
                            // becomes "software\wow6432node\LANLETRA\MFTVDecoder".
                            if (System.IntPtr.Size == 8)
                            {
                                location = location.ToLower(CultureInfo.InvariantCulture);
                                if (!location.Contains(Software_Wow6432Node_Name))
                                {
                                    location = location.Replace(
                                            Software_Name.ToLower(CultureInfo.InvariantCulture),
                                            Software_Wow6432Node_Name.ToLower(CultureInfo.InvariantCulture));
                                    rKey = Registry.LocalMachine.OpenSubKey(GetLocation(location, Prefixes));
                                }
                            }
                        }
                        
                        break;
                    case HKEYTYPE.CurrentUser:
                        rKey = Registry.CurrentUser.OpenSubKey(GetLocation(location, Prefixes));
                        if (null == rKey)
                        {
                            if (System.IntPtr.Size == 8)
                            {
                                location = location.ToLower(CultureInfo.InvariantCulture);
                                if (!location.Contains(Software_Wow6432Node_Name))
                                {
                                    location = location.Replace(
                                            Software_Name.ToLower(CultureInfo.InvariantCulture),
                                            Software_Wow6432Node_Name.ToLower(CultureInfo.InvariantCulture));
                                    rKey = Registry.CurrentUser.OpenSubKey(GetLocation(location, Prefixes));
                                }
                            }
                        }
                        break;
                    default:
                        // This is thrown inside the try, so it is only logged and the method
                        // returns null.
                        throw new ApplicationException("Invalid HKEY Type");
                }

                if (null != rKey)
                {
                    // The value comes back as stored and may not be an int, which is why callers
                    // test it with "is int".
                    registryValue = rKey.GetValue(Name);
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            finally
            {
                // The key is closed even when GetValue throws.
                if (null != rKey)
                {
                    rKey.Close();
                }
            }

            return registryValue;
        }
       
        /// <summary>
        /// Always targets the CurrentUser key under the fixed prefix path and attribute name.
        /// </summary>
        private static bool WriteRegistryToDriverPath(object value)
        {
            bool writeSucceeded = false;

                WriteRegistry(HKEYTYPE.CurrentUser, Software_Name, PrefixPath, AttributeName, value);
            
            return writeSucceeded;
        }

        private static void WriteRegistry(HKEYTYPE keyType, string location, string[] Prefixes, string Name, object Value)
        {
            if (null == location)
            {
                LogMessages.ReportNullArgumentAndThrowException("location");
            }

            if (null == Prefixes)
            {
                LogMessages.ReportNullArgumentAndThrowException("Prefixes");
            }

            if (null == Name)
            {
                LogMessages.ReportNullArgumentAndThrowException("Name");
            }

            // Null checks happen before the try, so a null Value goes to LogMessages and is not
            // written as an empty value.
            if (null == Value)
            {
                LogMessages.ReportNullArgumentAndThrowException("Value");
            }

            RegistryKey rKey = null;
            try
            {
                switch (keyType)
                {
                    case HKEYTYPE.CurrentUser:
                        // CreateSubKey opens the key for writing and creates it if it does not
                        // exist yet.
                        rKey = Registry.CurrentUser.CreateSubKey(GetLocation(location, Prefixes));
                        if (null != rKey)
                        {
                            rKey.SetValue(Name, Value);
                            rKey.Close();
                        }

                        // A 64-bit process writes the same value a second time under the
                        // wow6432node path, so both paths hold it. The Replace is case-sensitive,
                        // and it matches here because the callers pass the lowercase
                        // Software_Name.
                        if (System.IntPtr.Size == 8)
                        {
                            location = location.Replace(Software_Name, Software_Wow6432Node_Name);
                            rKey = Registry.CurrentUser.CreateSubKey(GetLocation(location, Prefixes));
                            if (null != rKey)
                            {
                                rKey.SetValue(Name, Value);
                                rKey.Close();
                            }
                        }

                        break;
                    default:
                        throw new ApplicationException("Invalid HKEY Type");
                }
            }
            catch (Exception ex)
            {
                // Write failures are only logged, so SetAccelaration returns normally even if
                // nothing was stored.
                LogMessages.Exception(ex);
            }
        }
        
        /// <summary>
        /// Appends each non-null prefix after a backslash, e.g. "software" with both prefixes
        /// becomes "software\LANLETRA\MFTVDecoder".
        /// </summary>
        private static string GetLocation(string location, string[] Prefixes)
        {
            // Null entries are skipped, and an empty array returns location unchanged.
            for (int i = 0, iLoopCount = Prefixes.Length; i < iLoopCount; i++)
            {
                string loc = Prefixes[i];
                if (null != loc)
                {
                    location = location + "\\" + loc;
                }
            }

            return location;
        }
    }
}
