using VELVIVEX.LOG.Foundation;
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Runtime
{
    /// <summary>
    /// Class of Kernel32 APIs
    /// </summary>
    public abstract class Kernel32API
    {
        #region Get System Power Status
        // The system writes the whole structure (12 bytes), of which only the first field is read here.
        [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 12)]
        internal struct SYSTEM_POWER_STATUS
        {
            internal Byte ACLineStatus;
        }

        [DllImport("kernel32.dll")]
        internal static extern Boolean GetSystemPowerStatus(ref SYSTEM_POWER_STATUS SystemPowerState);
        #endregion Get System Power Status

        #region QueryDosDevice

        [DllImport("kernel32.dll")]
        internal extern static UInt32 QueryDosDevice(String deviceName, IntPtr targetPath, int maxTargetPathLength);

        /// <summary>
        /// Get device letter from driver name, refer to http://msdn.microsoft.com/en-us/library/windows/desktop/aa363784(v=vs.85).aspx
        /// </summary>
        internal static string GetDriveLetter(string deviceName)
        {
            uint result = 0;
            // Buffer size in bytes, also passed as the character limit. With the default ANSI
            // marshalling each character takes one byte.
            int err = 2000;
            IntPtr ptr = IntPtr.Zero;

            String driverLetter = String.Empty;
            ptr = Marshal.AllocHGlobal(err);	//create a ANSI string

            if (ptr != IntPtr.Zero)
            {
                try
                {
                    for (char c = 'A'; c <= 'Z'; c++)
                    {
                        driverLetter = c + ":";
                        result = QueryDosDevice(driverLetter, ptr, err);
                        if (result != 0)
                        {
                            string strptr = Marshal.PtrToStringAnsi(ptr);
                            // Only the lower-cased device name is searched for, so deviceName must
                            // already be lower case to match.
                            string dev = strptr.ToLower();
                            if (deviceName.Contains(dev + "\\") || deviceName.EndsWith(dev))
                            {
                                deviceName = deviceName.Replace(dev, driverLetter);
                                // Stops at the first drive whose device name occurs in the path as a whole component.
                                // Replace still swaps every occurrence of it.
                                break;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    LogMessages.LogError("QueryDosDevice error " + e.Message);
                }
                finally
                {
                    // Free the C-style string memory       
                    Marshal.FreeHGlobal(ptr);
                }
            }
            // Unchanged when no drive matches or the buffer could not be allocated.
            return deviceName;
        }
        #endregion
    }
}
