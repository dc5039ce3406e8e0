/*
 * Checks whether the per-user package fingerprints still match the machine-wide ones.
 * IsFingerPrintChanged reads the Packages key twice through GetFingerPrintList, once under
 * HKEY_LOCAL_MACHINE and once under HKEY_CURRENT_USER. Each read fills a fresh table that maps a
 * subkey name to its FingerPrint string, and the two tables are then compared. Nothing carries
 * over between calls, so each check reads the registry again.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml.Serialization;
using System.Security;
using System.Runtime.Serialization.Formatters;
using Microsoft.Win32;
using System.Globalization;

using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
    internal class FingerPrint
    {
        static readonly string FINGER_PRINT = "FingerPrint";
        static readonly string Software_Name = "software";
        static readonly string Software_Wow6432Node_Name = "software\\wow6432node";
        static System.Collections.Hashtable FingerPrintList_ = new System.Collections.Hashtable();

        #region Internal methods
        /// <summary>
        /// Adds one entry to fingerPrintTable for each subkey of the named key that has a string
        /// FingerPrint value. It returns true once the key has been opened and walked. It returns
        /// false when regPath is neither "HKLM" nor "HKCU", when the key is absent, or when a
        /// registry error is swallowed below; in that last case the table may already hold some
        /// entries.
        /// </summary>
        static private bool GetFingerPrintList(string regPath, string keyName, ref System.Collections.Hashtable fingerPrintTable)
        {
            if (null == regPath)
            {
                LogMessages.ReportNullArgumentAndThrowException("regPath");
            }

            if (null == keyName)
            {
                LogMessages.ReportNullArgumentAndThrowException("keyName");
            }

            bool b = false;
            RegistryKey reg = null;

            if ("HKLM" == regPath)
            {
                string key = "Software\\PRIRETIA\\ACE\\" + keyName;
                // A 64-bit process has to go through the Wow6432Node branch to see the 32-bit
                // view. The whole path is lower-cased and "software" is replaced, so
                // Software\…\Packages becomes software\wow6432node\…\packages. The HKCU branch
                // below is never redirected.
                if (IntPtr.Size == 8)
                { // 64-bit architecture.
                    key = key.ToLower(CultureInfo.InvariantCulture);
                    if (!key.Contains(Software_Wow6432Node_Name))
                    {
                        key = key.Replace(Software_Name.ToLower(CultureInfo.InvariantCulture), Software_Wow6432Node_Name.ToLower(CultureInfo.InvariantCulture));
                    }
                }
                reg = Registry.LocalMachine.OpenSubKey(key);
            }

            if ("HKCU" == regPath)
            {
                reg = Registry.CurrentUser.OpenSubKey("Software\\PRIRETIA\\ACE\\" + keyName);
            }

            try
            {
                if (reg != null)
                {
                    foreach (string sName in reg.GetSubKeyNames())
                    {
                        RegistryKey child = reg.OpenSubKey(sName);

                        try
                        {
                            // A missing or non-string value gives null, and that subkey is
                            // skipped. A subkey that disappeared after enumeration leaves child
                            // null, so GetValue throws; the exception is logged here and the loop
                            // goes on.
                            string str = child.GetValue(FINGER_PRINT) as string;

                            if (str != null)
                            {
                                fingerPrintTable.Add(sName, str);
                            }
                        }
                        catch (Exception ex) 
						{ 
							LogMessages.Exception(ex); 
						}
						finally
						{
                            if (child != null)
                            {
                                child.Close();
                            }

						}
                    }//end foreach
                    b = true;
                }
            }
            catch (ArgumentNullException) { }
            catch (ArgumentException) { }
            catch (SecurityException) { }
            catch (ObjectDisposedException) { }
            catch (UnauthorizedAccessException) { }
            catch (IOException) { }
            finally
            {
                if (reg != null)
                {
                    reg.Close();
                }
            }

            return b;
        }

        /// <summary>
        /// Returns true when the tables differ: the counts differ, an HKLM key is missing from
        /// HKCU, or a string differs. Example: HKLM {A:"1",B:"2"} against HKCU {A:"1",B:"3"} stops
        /// at B with true. Keys are unique, so equal counts plus every HKLM key matching mean HKCU
        /// has no extra keys. If both keys are absent, both tables are empty and the result is
        /// false.
        /// </summary>
        internal static bool IsFingerPrintChanged()
        {
            bool b = false;

            System.Collections.Hashtable fingerPrintListHKLM = new System.Collections.Hashtable();
            // The boolean results are ignored, so an unreadable key counts as an empty list.
            GetFingerPrintList("HKLM", "Packages", ref fingerPrintListHKLM);
            System.Collections.Hashtable fingerPrintListHKCU = new System.Collections.Hashtable();
            GetFingerPrintList("HKCU", "Packages", ref fingerPrintListHKCU);

            if (fingerPrintListHKLM.Count == fingerPrintListHKCU.Count)
            {
                foreach (DictionaryEntry d in fingerPrintListHKLM)
                {
                    if (null == fingerPrintListHKCU[d.Key] || d.Value.ToString() != fingerPrintListHKCU[d.Key].ToString())
                    {
                        b = true;
                        break;
                    }
                }
            }
            else
            {
                b = true;
            }

            return b;
        }
        #endregion
    }//end FingerPrint
}
