/*
 * Keeps one shared set of dashboard 3D graphics preferences and moves it to and from stored
 * settings under the path Dashboard, graphics caste name, Radeon3D aspect name. The first call to
 * GetRadeonController builds the instance, and its constructor loads every value through
 * RestoreUserSettings, using defaults for entries that are missing or empty. Callers change the
 * userSettings field, and the parameterless SaveUserSettings then writes all seven values once.
 * The savedAlready flag blocks further writes until the next restore clears it.
 */
#region Headers

using System;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation.Private;

#endregion

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    class DB_Radeon3DContoller
    {
        #region Global Management

        /// <summary>
        /// Working copy of the seven preference values. RestoreUserSettings fills it and both save
        /// methods read from it, but neither save method writes back into it.
        /// </summary>
        internal UserSettings userSettings;
        /// <summary>
        /// Set only after a full save finishes without an exception, and cleared at the start of
        /// each restore, so a failed save can be tried again.
        /// </summary>
        private bool savedAlready = false;

        internal DB_Radeon3DContoller()
        {
            // Loading here means the instance handed out by GetRadeonController already holds
            // stored or default values.
            RestoreUserSettings();
        }

        private const string previewEnabled = "PreviewEnabled";

        private const string afTypeKey = "AFType";

        private const string afSamplesKey = "AFSamples";

        private const string stdSampleKey = "STSample";

        private const string aaSamplesKey = "AASamples";

        private const string aiModeKey = "AIMode";

        private const string taaKey = "TAAMode";

        private const string aaaKey = "AAAMode";

        private const string tessellationSamplesKey = "TessellationSamples";

        #endregion

        #region Singleton Management

        /// <summary>
        /// Created on the first GetRadeonController call. Later calls return the same object, so
        /// every caller shares its userSettings and savedAlready state.
        /// </summary>
        private static DB_Radeon3DContoller instance;

        internal static DB_Radeon3DContoller GetRadeonController()
        {
            if (instance == null)
            {
                instance = new DB_Radeon3DContoller();
            }
            return instance;
        }

        #endregion

        #region Settings

        internal void RestoreUserSettings()
        {
            try
            {
                // Cleared first so that the next parameterless save writes again, even if reading
                // fails partway through.
                savedAlready = false;

                // The same three-part path is built in every method here, and reads and writes
                // must use it to reach the same entries.
                string[] registryKey = new string[] { "Dashboard", SGraphicsCaste.CasteName, SRadeon3D.AspectName };
                string key;

                // Each setting follows one pattern: a stored non-empty string is parsed as an int,
                // and otherwise a default applies.
                key = Settings.ReadSetting(registryKey, stdSampleKey);
                if (key != null && !key.Equals(string.Empty))
                {
                    // int.Parse throws on text such as "abc". The shared catch then logs it, and
                    // every later setting keeps its previous value. For example, a bad AASamples
                    // entry leaves aaSamples, aiSettings, taaSettings, aaaSettings and
                    // tessellationSamples unchanged.
                    userSettings.stdSample = int.Parse(key);
                }
                else
                {
                    userSettings.stdSample = 1;
                }

                key = Settings.ReadSetting(registryKey, afSamplesKey);
                if (key != null && !key.Equals(string.Empty))
                {
                    userSettings.afSamples = int.Parse(key);
                }
                else
                {
                    userSettings.afSamples = 1;
                }

                key = Settings.ReadSetting(registryKey, aaSamplesKey);
                if (key != null && !key.Equals(string.Empty))
                {
                    userSettings.aaSamples = int.Parse(key);
                }
                else
                {
                    userSettings.aaSamples = 1;
                }

                key = Settings.ReadSetting(registryKey, aiModeKey);
                if (key != null && !key.Equals(string.Empty))
                {
                    userSettings.aiSettings = int.Parse(key);
                }
                else
                {
                    userSettings.aiSettings = 1;
                }

                key = Settings.ReadSetting(registryKey, taaKey);
                if (key != null && !key.Equals(string.Empty))
                {
                    userSettings.taaSettings = int.Parse(key);
                }
                else
                {
                    // The two temporal mode settings default to -1 rather than the 1 used for the
                    // sample and AI settings.
                    userSettings.taaSettings = -1;
                }

                key = Settings.ReadSetting(registryKey, aaaKey);
                if (key != null && !key.Equals(string.Empty))
                {
                    userSettings.aaaSettings = int.Parse(key);
                }
                else
                {
                    userSettings.aaaSettings = -1;
                }

                key = Settings.ReadSetting(registryKey, tessellationSamplesKey);
                if (key != null && !key.Equals(string.Empty))
                {
                    userSettings.tessellationSamples = int.Parse(key);
                }
                else
                {
                    // Tessellation alone defaults to 64.
                    userSettings.tessellationSamples = 64;
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Writes only the values that differ from userSettings. For example, stdSample 1 in
        /// userSettings and 4 in newSettings writes "4" under STSample and nothing else. It neither
        /// copies newSettings into userSettings nor touches savedAlready, so a later full save
        /// still writes the old userSettings values.
        /// </summary>
        private void SaveUserSettings(UserSettings newSettings)
        {
            string[] registryKey = new string[] { "Dashboard", SGraphicsCaste.CasteName, SRadeon3D.AspectName };

            try
            {
                if (newSettings.stdSample != userSettings.stdSample)
                {
                    Settings.WriteSetting(registryKey, stdSampleKey, newSettings.stdSample.ToString());
                }

                if (newSettings.afSamples != userSettings.afSamples)
                {
                    Settings.WriteSetting(registryKey, afSamplesKey, newSettings.afSamples.ToString());
                }

                if (newSettings.aaSamples != userSettings.aaSamples)
                {
                    Settings.WriteSetting(registryKey, aaSamplesKey, newSettings.aaSamples.ToString());
                }

                if (newSettings.aiSettings != userSettings.aiSettings)
                {
                    Settings.WriteSetting(registryKey, aiModeKey, newSettings.aiSettings.ToString());
                }

                if (newSettings.taaSettings != userSettings.taaSettings)
                {
                    Settings.WriteSetting(registryKey, taaKey, newSettings.taaSettings.ToString());
                }

                if (newSettings.aaaSettings != userSettings.aaaSettings)
                {
                    Settings.WriteSetting(registryKey, aaaKey, newSettings.aaaSettings.ToString());
                }

                if (newSettings.tessellationSamples != userSettings.tessellationSamples)
                {
                    Settings.WriteSetting(registryKey, tessellationSamplesKey, newSettings.tessellationSamples.ToString());
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        internal void SaveUserSettings()
        {
            // Once a save has succeeded, further calls do nothing until RestoreUserSettings runs
            // again.
            if(savedAlready == true)
            {
                return;
            }

            string[] registryKey = new string[] { "Dashboard", SGraphicsCaste.CasteName, SRadeon3D.AspectName };
            try
            {
                // All seven values are written whether or not they changed. If one write throws,
                // the rest are skipped and savedAlready stays false.
                Settings.WriteSetting(registryKey, stdSampleKey, userSettings.stdSample.ToString());
                Settings.WriteSetting(registryKey, afSamplesKey, userSettings.afSamples.ToString());
                Settings.WriteSetting(registryKey, aaSamplesKey, userSettings.aaSamples.ToString());
                Settings.WriteSetting(registryKey, aiModeKey, userSettings.aiSettings.ToString());
                Settings.WriteSetting(registryKey, taaKey, userSettings.taaSettings.ToString());
                Settings.WriteSetting(registryKey, aaaKey, userSettings.aaaSettings.ToString());
                Settings.WriteSetting(registryKey, tessellationSamplesKey, userSettings.tessellationSamples.ToString());
                savedAlready = true;
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        #endregion

    }
}
