namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Runtime
{
    using System;
    using System.Collections.Generic;

    // AEM
    using VELVIVEX.AEM.Actions.CCAA.Shared;
    using VELVIVEX.AEM.Plugin.REG.Shared;
    using VELVIVEX.ADL;

    // Caste
    using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
    using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using VELVIVEX.CLI.Component.Runtime.Shared;
    using VELVIVEX.CLI.Foundation;

    // DEM
    using VELVIVEX.DEM.Foundation;
    using VELVIVEX.DEM.Graphics;
    using VELVIVEX.LOG.Foundation;

    /// <summary>
    /// Class RT_Radeon3D.
    /// implements the <see cref="VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private.RT_GraphicsAspect" />
    /// implements the <see cref="VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared.IRadeon3DApplicationProfilesAspect" />
    /// </summary>
    /// <seealso cref="VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private.RT_GraphicsAspect" />
    /// <seealso cref="VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared.IRadeon3DApplicationProfilesAspect" />
    public sealed partial class RT_Radeon3D : RT_GraphicsAspect, IRadeon3DApplicationProfilesAspect
    {
        /// <summary>
        /// Collects the 3D application profile settings.
        /// </summary>
        /// <returns>Dictionary&lt;System.String, Dictionary&lt;System.String, System.String&gt;&gt;.</returns>
        private Dictionary<string, Dictionary<string, string>> Collect3DAppProfileSettings()
        {
            SAdapter[] sAdapters = IGraphicsCaste.GetSAdapters();

            // Outer key is the setting name and inner key is the card location string. If there
            // are no aspects, an empty map is returned.
            Dictionary<string, Dictionary<string, string>> AppGpuIdMap =
            new Dictionary<string, Dictionary<string, string>>();

            // TASK #11530 - UI 3D -Hide/do not save Discreet settings Durining Application Profiles save, if CF is disabled.
            RT_Radeon3D[] aspects = GetNotCousinable3DAspects();

            // Collect the new values
            foreach (RT_Radeon3D aspect in aspects)
            {
                // Each aspect writes its own location string to the driver settings before its
                // profile values are gathered.
                aspect.WriteAppGpuId();

                BDFDataStruct bdf = aspect.GetBdf();
                // Packs the adapter's PCI location into 16 bits: bus in bits 8-15, device in bits
                // 3-7, function in bits 0-2. For bus 3, device 0, function 1 this gives 0x0301, so
                // indexString is "0x0301".
                int index = (((bdf.BusNo & 0xFF) << 8) | ((bdf.DriverNo & 0x1F) << 3) | (bdf.FunctionNo & 0x7));
                // The "x4" format always pads to four lowercase hex digits, so the same card
                // always yields the same key string.
                string indexString = "0x" + index.ToString("x4");

                // Because the ASICName entry is added to this list below, it is handed out fresh
                // for this aspect.
                List<FeatureSetting> feature3DList = aspect.Build3DAppProfile(false);

                if (sAdapters != null)
                {
                    foreach (SAdapter sAd in sAdapters)
                    {
                        var sAdapt = sAd as SGraphicsAdapter;
                        // The adapter is matched on bus, device and function, so the name applied
                        // is the one for this exact card location. Entries that are not
                        // SGraphicsAdapter are skipped.
                        if (sAdapt != null && sAdapt.BDF.BusNo == bdf.BusNo && sAdapt.BDF.DeviceNo == bdf.DriverNo &&
                            sAdapt.BDF.FunctionNo == bdf.FunctionNo)
                        {
                            // PropertySetting is a struct, so the array element's fields can be
                            // set directly without creating an object.
                            PropertySetting[] ps = new PropertySetting[1];
                            string prop = "ASICName";
                            ps[0].WriteRead.PropertyName = prop;
                            ps[0].WriteRead.PropertyValue = sAdapt.AdapterName;
                            feature3DList.Add(new FeatureSetting(prop, ps));
                            // Only the first adapter with a matching location contributes a name.
                            break;
                        }
                    }
                }

                // Maps driver property names to shorter key names used in the result. Names
                // missing from this map are kept unchanged.
                Dictionary<string, string> settingMap = new Dictionary<string, string>();

                settingMap["AntiAliasSamples"] = "AntiAliasSmpls";
                settingMap["EnableTripleBuffering"] = "EnableTrplBffr";
                settingMap["TemporalAAMultiplier"] = "TmprlAAMltplr";
                settingMap["SurfaceFormatReplacements"] = "SrfcFrmtRplcmnt";
                settingMap["DisplayCrossfireLogo"] = "DisplayCFLo";
                settingMap["Tessellation_OPTION"] = "Tessellation_OP";
                settingMap["AdaptiveAAMethod"] = "AdaptiveAAMeth";

                // Call 3D Feature set
                foreach (FeatureSetting featureSetting in feature3DList)
                {
                    { // Each DriverSetting
                        foreach (PropertySetting item in featureSetting.PropertyList)
                        {
                                PropertySetting ps = item;
                                string propName = ps.WriteRead.PropertyName;
                                if (settingMap.ContainsKey(propName))
                                {
                                    propName = settingMap[propName];
                                }

                                // The result is keyed first by setting name and then by card
                                // location, so one setting collects a value for each card.
                                if (!AppGpuIdMap.ContainsKey(propName))
                                {
                                        AppGpuIdMap.Add(propName, new Dictionary<string, string>());
                                }

                                // If the same setting appears twice for one card, the later value
                                // overwrites the earlier one rather than throwing on a duplicate
                                // key.
                                if (!AppGpuIdMap[propName].ContainsKey(indexString))
                                {
                                    AppGpuIdMap[propName].Add(indexString, string.Empty);
                                }

                                AppGpuIdMap[propName][indexString] = ps.WriteRead.PropertyValue;
                        } // DriverSetting
                    } // features
                } // features
            } // grps

            return AppGpuIdMap;
        }

        /// <summary>
        /// Writes the application GPU identifier.
        /// </summary>
        private void WriteAppGpuId()
        {
            BDFDataStruct bdf = GetBdf();
            // This must use the same encoding as Collect3DAppProfileSettings so the stored
            // AppGpuId matches the location keys used there.
            int index = (((bdf.BusNo & 0xFF) << 8) | ((bdf.DriverNo & 0x1F) << 3) | (bdf.FunctionNo & 0x7));
            string indexString = "0x" + index.ToString("x4");

            List<FeatureSetting> feature3DList = new List<FeatureSetting>();
            PropertySetting[] ps_details = new PropertySetting[1];
            ps_details[0].WriteRead.PropertyName = "AppGpuId";
            // The identifier is written under the UMD subkey.
            ps_details[0].WriteRead.SubKeyName = umdRegistryPath;
            ps_details[0].WriteRead.PropertyValue = indexString;
            feature3DList.Add(new FeatureSetting("AppGpuId", ps_details));

            AspectSetting[] aspectSetting = new AspectSetting[1];
            aspectSetting[0].Name = AspectName_;            
            aspectSetting[0].FeatureList = new FeatureSetting[feature3DList.Count];
            for (int i = 0; i < feature3DList.Count; i++)
            {
                aspectSetting[0].FeatureList[i] = feature3DList[i];
            }

            // Nothing is sent to the driver while NullDriver is set.
            if (aspectSetting[0].FeatureList.Length > 0 && !NullDriver)
            {
                // Uses the interface that takes the card location when it is available, and
                // otherwise falls back to the one that takes only the adapter index.
                if (iDEM_ds_1010 != null)
                {
                    iDEM_ds_1010.Set(Adapter.SAdapter.Index, bdf, aspectSetting);
                }
                else
                {
                    iDEM_ds.Set(Adapter.SAdapter.Index, aspectSetting);
                }
            }
        }

        /// <summary>
        /// Get file name and path
        /// </summary>
        /// <param name="FullPath">string.</param>
        /// <param name="FileName">out string.</param>
        /// <param name="Path">out string.</param>
        private void GetFileNameAndPath(string FullPath, out string FileName, out string Path)
        {
            // Both outputs start empty, so a null or empty path, or a parse error, gives empty
            // strings instead of null.
            FileName = string.Empty;
            Path = string.Empty;

            try
            {
                if (!string.IsNullOrEmpty(FullPath))
                {
                    // Only a backslash is treated as a separator, so a path that uses only forward
                    // slashes is returned whole as the file name.
                    int slashChr = FullPath.LastIndexOf("\\", StringComparison.Ordinal);
                    if (-1 != slashChr)
                    {
                        FileName = FullPath.Substring(slashChr + 1);
                        // The trailing backslash is left off the path. For "C:\\Games\\a.exe" this
                        // gives Path "C:\\Games" and FileName "a.exe".
                        Path = FullPath.Substring(0, slashChr);
                    }
                    else
                    {
                        // With no separator, the whole input is the file name and Path stays
                        // empty.
                        FileName = FullPath;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.LogError("Error parsing " + FullPath + "\n" + ex);
            }
        }

        /// <summary>
        /// Total number of Radeon 3D features
        /// </summary>
        private static readonly int TotalFeatures = 22;

        /// <summary>
        /// Number of registry Radeon 3D features (see Radeon3DFeatureList for features stored in registry)
        /// </summary>
        private static readonly int RegistryFeatures = 21;

        /// <summary>
        /// Invalid string
        /// </summary>
        private static readonly string Invalid = "Invalid DriverSettings propertyValue: ";

        /// <summary>
        /// Aspect lock object for synchronization
        /// </summary>
        private static readonly object MyAspectLock = new object();

        /// <summary>
        /// Option Specific name
        /// </summary>
        private static readonly string OGL_Specific_Name = "OGL_Specific";

        /// <summary>
        /// API specific name
        /// </summary>
        private static readonly string APISpecific_Name = "APISpecific";

        /// <summary>
        /// no preview name
        /// </summary>
        private static readonly string NoPreview_Name = "NoPreview";

        /// <summary>
        /// ACE name
        /// </summary>
        private static readonly string ACE_Name = "ACE";

        /// <summary>
        /// Application profile init name
        /// </summary>
        private static readonly string APPPROFILE_INIT = "APPPROFILE_INIT";

        /// <summary>
        /// Application profile create name
        /// </summary>
        private static readonly string APPPROFILE_CREATE = "APPPROFILE_CREATE";

        /// <summary>
        /// Application profile update name
        /// </summary>
        private static readonly string APPPROFILE_UPDATE = "APPPROFILE_UPDATE";

        /// <summary>
        /// Application profile delete name
        /// </summary>
        private static readonly string APPPROFILE_DELETE = "APPPROFILE_DELETE";

        /// <summary>
        /// Application profile load name
        /// </summary>
        private static readonly string APPPROFILE_LOAD = "APPPROFILE_LOAD";

        /// <summary>
        /// Application profile sync name
        /// </summary>
        private static readonly string APPPROFILE_SYNC = "APPPROFILE_SYNC";

        /// <summary>
        /// V sync refresh name
        /// </summary>
        private static readonly string VSYNC_REFRESH = "VSYNC_REFRESH";

        /// <summary>
        /// UDX driver section specific name
        /// </summary>
        private static readonly string UDXArea = "UDX";

        /// <summary>
        /// CF driver section specific name
        /// </summary>
        private static readonly string CFXArea = "CFX";

        /// <summary>
        /// 3D User driver section specific name
        /// </summary>
        private static readonly string User3DArea = "3D_User";

        /// <summary>
        /// OGL driver section specific name
        /// </summary>
        private static readonly string OGLArea = "OGL";

        /// <summary>
        /// the registry location
        /// </summary>
        static private string[] RegistryLocation = new string[]
        {
            // Registry Root
            "Runtime",
            // Caste Name
            SGraphicsCaste.CasteName,
            // Aspect Name
            // TASK #11732 - Mobo - Detached mode - ignore aspect settings stored from legacy settings
            // Do not update legacy apsect settings while detaching mode.
            // New key with new Aspect name
            SRadeon3D.AspectName,
        };

        /// <summary>
        /// The c fm black list key
        /// </summary>
        private static readonly string CFMBlackListKey = "NoCFModeApps";

        /// <summary>
        /// The last release key
        /// </summary>
        private static readonly string LastReleaseKey = "LastCheckedRelease";

        /// <summary>
        /// The v sync value reg key
        /// </summary>
        private static readonly string VSyncValueRegKey = "VSyncValue";

        /// <summary>
        /// The v sync reg event location
        /// </summary>
        private static readonly string VSyncRegEventLocation = "\\Settings\\Runtime\\" +
                                                              SGraphicsCaste.CasteName +
                                                              "\\" +
                                                              SRadeon3D.AspectName;

        /// <summary>
        /// the v sync registry location
        /// </summary>
        static private string[] VSyncRegistryLocation = new string[]
        {
            // Registry Root
            "Runtime",
            // Caste Name
            SGraphicsCaste.CasteName,
            // Aspect Name
            SRadeon3D.AspectName,
            // V sync
            VSyncValueRegKey
        };

        /// <summary>
        /// Subkey name under which the AppGpuId value is written by WriteAppGpuId.
        /// </summary>
        static private string umdRegistryPath = "UMD";
        static private string regkeyName_DEF = "_DEF";
        static private string regkeyName_NA = "_NA";
        static private string regkeyName_SET = "_SET";

        static private object lockMe = new object();
        private static List<BuiltIn3DApplication> BuiltIn3DApplications = null;

        /// <summary>
        /// Class ADLWork.
        /// </summary>
        private class ADLWork
        {
            /// <summary>
            /// The return value
            /// </summary>
            internal int ReturnValue;

            /// <summary>
            /// The application name
            /// </summary>
            internal string applicationName;

            /// <summary>
            /// The application path
            /// </summary>
            internal string applicationPath;

            /// <summary>
            /// The application version
            /// </summary>
            internal string applicationVersion;

            /// <summary>
            /// Test search if a file is a crossfire application.
            /// </summary>
            internal void BuiltInProfileExists()
            {
                // Becomes 1 if a built-in profile is found in either the CFX or the UDX area, and
                // stays 0 otherwise.
                int profileExists = 0;
                IntPtr Buffer = IntPtr.Zero;
                try
                {
                    // Application profile exists
                    if (ADL.ADL_ApplicationProfiles_ProfileOfAnApplicationX2_Search(applicationName,
                                                                                         applicationPath,
                                                                                         applicationVersion,
                                                                                         CFXArea,
                                                                                         out Buffer) ==
                        ADL.ADL_OK && IntPtr.Zero != Buffer)
                    {
                        profileExists = 1;
                    }
                }
                catch (Exception e)
                {
                    LogMessages.Exception(e);
                }
                finally
                {
                    // The buffer is freed on every path, including after an exception, because the
                    // finally block always runs.
                    ADL.ADL_Main_Memory_Free(Buffer);
                }

                // The UDX area is searched only when the CFX area search found nothing.
                if (profileExists == 0)
                {
                    try
                    {
                        // Buffer is reset first so that a failed search leaves no pointer from the
                        // earlier call to be freed a second time.
                        Buffer = IntPtr.Zero;
                        if (ADL.ADL_ApplicationProfiles_ProfileOfAnApplicationX2_Search(applicationName,
                                                                                             applicationPath,
                                                                                             applicationVersion,
                                                                                             UDXArea,
                                                                                             out Buffer) ==
                            ADL.ADL_OK && IntPtr.Zero != Buffer)
                        {
                            profileExists = 1;
                        }
                    }
                    catch (Exception e)
                    {
                        LogMessages.Exception(e);
                    }
                    finally
                    {
                        ADL.ADL_Main_Memory_Free(Buffer);
                    }
                }

                // The result is passed back through a field because this method returns void.
                ReturnValue = profileExists;
            }
        }
    }

    internal enum TypeSettings
    {
        Current,
        Temporary
    }
}
