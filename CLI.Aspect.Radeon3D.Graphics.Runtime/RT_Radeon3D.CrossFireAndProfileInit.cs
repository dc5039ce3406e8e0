/*
 * Reads CrossFire mode and anti-stuttering settings from driver property records into observable
 * values and their usability, and builds the 3D application profile data from ADL.
 * RuntimeInvokeHandler dispatches on a command tag in args[0]. The init command runs
 * DoInitCrossFireMode, then DoInitBuiltIn3DApplications, then DoInitApplication3DList, and the
 * first two act only while BuiltIn3DApplications is still null. Application records come from
 * GetApplicationList, which merges several areas into one dictionary, and each method that reads
 * those records frees their native strings in a finally block. Built-in applications are either
 * filtered through a list stored in the registry or classified from each profile's CrossfireProf
 * property, and that second path also writes the list back.
 */
namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Runtime
{
    #region Namespace Dependencies
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using VELVIVEX.ADL;
    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.LOG.Foundation.Private;
    using VELVIVEX.DEM.Graphics;
    using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
    using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.CLI.Foundation.Private;
    using nint = System.IntPtr;
    #endregion

    public sealed partial class RT_Radeon3D
        :
            RT_GraphicsAspect,
            IRadeon3DApplicationProfilesAspect
    {
        #region Methods
        #region Private CrossFireMode
        /// <summary>
        /// Fills CrossFireModes, CrossFireModeControl_Default and UsabilityCrossFireMode from three
        /// read-only properties: props[0] is an engineering status, props[1] a comma-separated list
        /// of mode numbers and props[2] the default mode number. When the CrossFireMode instance
        /// name is empty, the method returns before touching any value.
        /// </summary>
        private void Parse_CrossFireMode(SRadeon3D s, FeatureSetting f)
        {
            string cfmSetting = s.CrossFireMode.InstanceName;
            if (cfmSetting.Length <= 0)
            {
                return;
            }

            PropertySetting[] props = f.PropertyList;
            // Usability starts fully usable, and each later check can only narrow it.
            Usability u = new Usability(true);
            // The working flag is seeded from isMVPUSupported, so without that support the mode
            // list is skipped and the feature ends unavailable.
            bool isCFXEnabled = this.isMVPUSupported;

            try
            {
                // With a null driver, usability keeps its constructor values and the engineering
                // status is not read; only the mode list and the default below decide the outcome.
                if (!NullDriver)
                {
                    u.Available = GetAvailability(s.CrossFireMode.InstanceName);
                    u.Supported = GetSupported(s.CrossFireMode.InstanceName);
                    u.Accessible = IGraphicsAdapter.Accessible(AspectName_, s.CrossFireMode.InstanceName);

                    int status = -1;
                    // A non-numeric status leaves the flag unchanged. Only a status equal to
                    // CF_ENABLED clears it, which skips the mode list and marks the feature
                    // unavailable at the end.
                    if (int.TryParse(props[0].ReadOnly.PropertyValue, out status))
                    {
                        if (status == (int)CrossFireEngineeringModes.CF_ENABLED)
                        {
                            isCFXEnabled = false;
                        }
                    }
                }


                if (isCFXEnabled)
                {
                    List<int> cfmListInts = new List<int>();

                    // A null or empty list leaves cfmListInts empty, which disables the feature
                    // below.
                    if (props[1].ReadOnly.PropertyValue != null && props[1].ReadOnly.PropertyValue.Length > 0)
                    {
                        cfmListInts.Clear();
                        string[] cfmString = props[1].ReadOnly.PropertyValue.Split(',');
                        int cfmInt;
                        foreach (string str in cfmString)
                        {
                            // int.Parse throws on a non-numeric entry, such as the empty item in
                            // "1,,2". The catch then logs, and UsabilityCrossFireMode is still set
                            // from whatever u holds at that point.
                            cfmInt = int.Parse(str);
                            cfmListInts.Add(cfmInt);
                        }
                    }

                    // An empty list disables the feature, but an empty CrossFireModeSet is still
                    // stored.
                    if (cfmListInts.Count == 0)
                    {
                        isCFXEnabled = false;
                    }
                    else
                    {
                        // Mode 4 is added only when it is absent. For example, "1,2" becomes
                        // {1,2,4}, while "4,1" stays {4,1}.
                        if (!cfmListInts.Contains(4))
                        {
                            cfmListInts.Add(4);
                        }
                    }

                    CrossFireModeSet cfmList = new CrossFireModeSet(cfmListInts);
                    this.CrossFireModes.SetValue(cfmList);
                }

                // The default is reset to NotSet first, so a disabled or unparsable setting never
                // keeps a default from an earlier parse.
                this.CrossFireModeControl_Default.SetValue(PredefinedCrossFireMode.NotSet);

                if (isCFXEnabled)
                {
                    // The flag is cleared here and restored only when props[2] parses to a defined
                    // PredefinedCrossFireMode member. A valid mode list with a missing or
                    // undefined default therefore still ends unavailable.
                    isCFXEnabled = false;
                    if (props[2].ReadOnly.PropertyValue != null && props[2].ReadOnly.PropertyValue.Length > 0)
                    {
                        int cfmDef = -1;
                        if (int.TryParse(props[2].ReadOnly.PropertyValue, out cfmDef))
                        {
                            if (Enum.IsDefined(typeof(PredefinedCrossFireMode), cfmDef))
                            {
                                this.CrossFireModeControl_Default.SetValue((PredefinedCrossFireMode)cfmDef);
                                isCFXEnabled = true;
                            }
                        }
                    }
                }
                // Any path that cleared the flag marks the feature unavailable and unsupported,
                // with access open to everyone.
                if (!isCFXEnabled)
                {
                    u.Available = false;
                    u.Supported = false;
                    u.Accessible = Privilege.Everyone;
                }

                
            }
            catch (Exception e)
            {
                LogMessages.Exception(e, "Error parsing CrossFireMode");
            }

            // This runs after the try/catch, so usability is published even when parsing threw.
            this.UsabilityCrossFireMode.SetValue(u);
        }
        #endregion

        #region Private Anti Stuttering
        /// <summary>
        /// Describes where the anti-stuttering setting lives. Property 0 is the writable current
        /// value named by the instance name, and properties 1 and 2 are read-only values whose
        /// names add the default and not-available suffixes, all under umdRegistryPath.
        /// Parse_AntiStuttering reads these same three indexes, so their order must stay in step.
        /// </summary>
        private void Make_AntiStuttering(SRadeon3D s, out FeatureSetting f)
        {
            string regkeyName = s.AntiStuttering.InstanceName;
            PropertySetting[] prop = new PropertySetting[3];
            prop[0].WriteRead.PropertyName = regkeyName;
            prop[0].WriteRead.SubKeyName = umdRegistryPath;
            prop[1].ReadOnly.PropertyName = regkeyName + regkeyName_DEF;
            prop[1].ReadOnly.SubKeyName = umdRegistryPath;
            prop[2].ReadOnly.PropertyName = regkeyName + regkeyName_NA;
            prop[2].ReadOnly.SubKeyName = umdRegistryPath;

            f.Name = regkeyName;
            f.PropertyList = prop;
        }

        /// <summary>
        /// Both values start as Disable. With a null driver they stay that way, and
        /// UsabilityAntiStuttering is not set by this method.
        /// </summary>
        private void Parse_AntiStuttering(SRadeon3D s, FeatureSetting f)
        {
            this.AntiStuttering_Current.SetValue(DE.Disable);
            this.AntiStuttering_Default.SetValue(DE.Disable);

            if (!NullDriver)
            {
                try
                {
                    PropertySetting[] r = f.PropertyList;

                    Usability u = new Usability(true);

                    u.Available = GetAvailability(s.AntiStuttering.InstanceName);
                    u.Supported = GetSupported(s.AntiStuttering.InstanceName);
                    u.Accessible = IGraphicsAdapter.Accessible(AspectName_, s.AntiStuttering.InstanceName);

                    // A not-available value equal to ANTI_STUTTERING_FORCED hides the control: it
                    // becomes unavailable and unsupported, with access open to everyone.
                    int status = -1;
                    if (int.TryParse(r[2].ReadOnly.PropertyValue, out status))
                    {
                        if (status == (int)AntiStutteringEngineeringModes.ANTI_STUTTERING_FORCED)
                        {
                            u.Available = false;
                            u.Supported = false;
                            u.Accessible = Privilege.Everyone;
                        }
                    }

                    // The control is also hidden whenever isMVPUSupported is false, the same flag
                    // that seeds CrossFire availability.
                    if (!isMVPUSupported)
                    {
                        u.Available = false;
                        u.Supported = false;
                        u.Accessible = Privilege.Everyone;
                    }

                    // Usability is published before the values are parsed, so a later parse
                    // failure still leaves it set.
                    this.UsabilityAntiStuttering.SetValue(u);

                    // An empty default reads as Enable, replacing the Disable set at the start.
                    if (r[1].ReadOnly.PropertyValue != null && r[1].ReadOnly.PropertyValue.Length > 0)
                    {
                        // The number is cast directly to DE. A non-numeric value throws and the
                        // catch logs, which leaves both Default and Current at Disable.
                        this.AntiStuttering_Default.SetValue((DE)int.Parse(r[1].ReadOnly.PropertyValue));
                    }
                    else
                    {
                       this.AntiStuttering_Default.SetValue(DE.Enable);
                    }

                    if (r[0].WriteRead.PropertyValue != null && r[0].WriteRead.PropertyValue.Length > 0)
                    {
                        this.AntiStuttering_Current.SetValue((DE)int.Parse(r[0].WriteRead.PropertyValue));
                    }
                    else
                    {
                        // An empty current value falls back to the default just resolved. For
                        // example, an empty current and an empty default both give Enable.
                        this.AntiStuttering_Current.SetValue(this.AntiStuttering_Default.Value.Value);
                    }
                }
                catch
                {
                    LogMessages.LogError(Invalid + "Parse_AntiStuttering");
                }
            }
        }
        #endregion

        #region Private 3D App Profile Methods
        /// <summary>
        /// Dispatches on the command tag in args[0], comparing it with Equals against each constant
        /// in turn; args[1] and args[2] carry that command's arguments. A recognised tag returns
        /// after its branch even when the argument count does not fit, so such a call does nothing.
        /// Only an unrecognised tag or empty args is logged.
        /// </summary>
        private void RuntimeInvokeHandler(params object[] args)
        {
            try
            {
                if (args != null && args.Length > 0)
                {
                    // A null args[0] throws here and reaches the catch below.
                    if (args[0].Equals(APPPROFILE_INIT))
                    {
                        DoInit3DApplicationProfiles();
                        return;
                    }

                    if (args[0].Equals(APPPROFILE_CREATE))
                    {
                        // Two arguments create a profile from a path alone, and three create it
                        // from a path and a nested string table. The as casts give null for the
                        // wrong types, and that null is passed on.
                        if (args.Length == 2 && args[1] != null)
                        {
                            DoCreate3DApplicationProfile(args[1] as string);
                        }
                        else if (args.Length == 3 && args[1] != null && args[2] != null)
                        {
                            DoCreate3DApplicationProfileFromTable(args[1] as string, args[2] as Dictionary<string, Dictionary<string, string>>);
                        }
                        return;
                    }
                    
                    if (args[0].Equals(APPPROFILE_UPDATE))
                    {
                        if (args.Length == 2 && args[1] != null)
                        {
                            DoUpdate3DApplicationProfile(args[1] as string);
                        }
                        else if (args.Length == 3 && args[1] != null && args[2] != null)
                        {
                            DoUpdate3DApplicationProfileFromTable(args[1] as string, args[2] as Dictionary<string, Dictionary<string, string>>);
                        }
                        return;
                    }

                    if (args[0].Equals(APPPROFILE_SYNC))
                    {
                        // Sync requires args[1] to be an Application3DList; anything else is
                        // ignored.
                        if (args.Length == 2 && args[1] != null && args[1] is Application3DList)
                        {
                            DoSyncApplication3DList((Application3DList)args[1]);
                        }
                        return;
                    }

                    if (args[0].Equals(APPPROFILE_DELETE))
                    {
                        if (args.Length == 2 && args[1] != null)
                        {
                            DoDelete3DApplicationProfile(args[1] as string, true);
                        }
                        return;
                    }

                    if (args[0].Equals(APPPROFILE_LOAD))
                    {
                        if (args.Length == 2 && args[1] != null)
                        {
                            DoLoad3DApplicationProfile(args[1] as string);
                        }
                        return;
                    }

                    if(args[0].Equals(VSYNC_REFRESH))
                    {
                        // Whether changes were pending is sampled before DoRefresh. When none were
                        // pending, DoCancel runs after the refresh, and ChangeAndNotify runs in
                        // either case.
                        bool unApplied = UnApplied();
                        DoRefresh();
                        if(!unApplied)
                        {
                            DoCancel();
                        }
                        ChangeAndNotify();
                        return;
                    }

                    LogMessages.LogError("Unknown arguments in RT_Radeon3D RuntimeInvokeHandler");
                }
                else
                {
                    LogMessages.LogError("Unknown arguments in RT_Radeon3D RuntimeInvokeHandler");
                }
            }
            catch (Exception e)
            {
                // Every failure, including one thrown by a dispatched method, goes to
                // ReportExceptionAndThrowException.
                LogMessages.ReportExceptionAndThrowException(e, "RT_Radeon3D RuntimeInvokeHandler");
            }
        }

        /// <summary>
        /// CrossFire defaults must be copied before BuiltIn3DApplications is created, because
        /// DoInitCrossFireMode acts only while that list is still null. Swapping the first two
        /// calls would skip the copy.
        /// </summary>
        private void DoInit3DApplicationProfiles()
        {
            DoInitCrossFireMode();
            DoInitBuiltIn3DApplications();
            DoInitApplication3DList();

            return;
        }

        private void DoInitCrossFireMode()
        {
            if (BuiltIn3DApplications == null)
            {
                // Store the default CrossFireMode values in all non cousin 3D apsects
                RT_Radeon3D[] aspectClones = GetNotCousinable3DAspects();
                foreach(RT_Radeon3D aspect in aspectClones)
                {
                    // Each aspect's current control value and its requested mode in sRadeon3D are
                    // both set from that same aspect's default.
                    aspect.CrossFireModeControl_Current.SetValue(aspect.CrossFireModeControl_Default.Value.Value);
                    aspect.sRadeon3D.CrossFireMode.CrossFireMode_Control.Requested = aspect.CrossFireModeControl_Default.Value.Value;
                }
            }
            
        }

        /// <summary>
        /// Builds BuiltIn3DApplications once. The list is assigned before loading, so later calls
        /// skip this method even if loading fails and the list stays empty.
        /// </summary>
        private void DoInitBuiltIn3DApplications()
        {
            if (BuiltIn3DApplications == null)
            {
                BuiltIn3DApplications = new List<BuiltIn3DApplication>();
                Dictionary<string, ADLApplicationRecord> appRecords = new Dictionary<string, ADLApplicationRecord>();
                // Records from the three areas are merged into one dictionary keyed by file name,
                // path, version and area. The same executable in two areas therefore yields two
                // records.
                appRecords = GetApplicationList(UDXArea, appRecords);
                appRecords = GetApplicationList(CFXArea, appRecords);
                appRecords = GetApplicationList(OGLArea, appRecords);

                try
                {
                    List<BuiltIn3DApplication> builtInApps = new List<BuiltIn3DApplication>();

                    List<BuiltIn3DApplication> registryBlackList = GetRegistryCFMBlackList();
                    // When the registry list is non-empty, each record becomes a candidate unless
                    // it matches a listed entry. Otherwise CreateBuiltInList classifies the
                    // records from their profiles and rewrites the registry list.
                    if (0 < registryBlackList.Count)
                    {
                        foreach (ADLApplicationRecord record in appRecords.Values)
                        {
                            try
                            {
                                BuiltIn3DApplication temp = new BuiltIn3DApplication();
                                temp.FileName = System.Runtime.InteropServices.Marshal.PtrToStringUni(record.FileName);
                                temp.Path = System.Runtime.InteropServices.Marshal.PtrToStringUni(record.PathName);
                                temp.Area = System.Runtime.InteropServices.Marshal.PtrToStringUni(record.Area);
                                temp.FriendlyName = System.Runtime.InteropServices.Marshal.PtrToStringUni(record.Title);

                                // Entries match on the case-sensitive concatenation of file name,
                                // path and area with no separators. For example, file "a.exe",
                                // path "C:\x" and area "D" compare as "a.exeC:\xD".
                                if (!registryBlackList.Exists((BuiltIn3DApplication app) => { return (app.FileName + app.Path + app.Area).Equals(temp.FileName + temp.Path + temp.Area); }))
                                {
                                    builtInApps.Add(temp);
                                }
                            }
                            catch
                            {
                            }
                            finally
                            {
                                // Native strings are freed once they have been read, whether or
                                // not the conversion failed, so the records in appRecords must not
                                // be read again afterwards.
                                ADL.ADL_Main_Memory_Free(record.Area);
                                ADL.ADL_Main_Memory_Free(record.FileName);
                                ADL.ADL_Main_Memory_Free(record.Notes);
                                ADL.ADL_Main_Memory_Free(record.PathName);
                                ADL.ADL_Main_Memory_Free(record.ProfileName);
                                ADL.ADL_Main_Memory_Free(record.Title);
                                ADL.ADL_Main_Memory_Free(record.Version);
                            }
                        }
                    }
                    else
                    {
                        builtInApps = CreateBuiltInList(appRecords.Values);
                    }

                    if (0 < builtInApps.Count)
                    {
                        Dictionary<string, BuiltIn3DApplication> builtInAppTemp = new Dictionary<string, BuiltIn3DApplication>();
                        
                        foreach (BuiltIn3DApplication builtInApp in builtInApps)
                        {
                            // The area decides the type flag: the two DirectX areas set DirectX,
                            // the OpenGL area sets OpenGL, and any other area adds nothing.
                            if (builtInApp.Area.Equals(CFXArea) || builtInApp.Area.Equals(UDXArea))
                            {
                                builtInApp.Type |= BuiltIn3DApplicationTypes.DirectX;
                            }
                            else if (builtInApp.Area.Equals(OGLArea))
                            {
                                builtInApp.Type |= BuiltIn3DApplicationTypes.OpenGL;
                            }

                            // Entries are merged case-insensitively by file name plus path,
                            // ignoring area, and their type flags are ORed. An app listed in a
                            // DirectX area and in the OpenGL area ends as one entry with DirectX |
                            // OpenGL, keeping the first entry's other fields.
                            string key = builtInApp.FileName.ToLowerInvariant() + builtInApp.Path.ToLowerInvariant();
                            if (builtInAppTemp.ContainsKey(key))
                            {
                                builtInAppTemp[key].Type |= builtInApp.Type;
                            }
                            else
                            {
                                builtInAppTemp[key] = builtInApp;
                            }
                        }
                        BuiltIn3DApplications.AddRange(builtInAppTemp.Values);
                    }
                    return;
                }
                catch (Exception e)
                {
                    // On failure the list stays empty, because AddRange is the last step.
                    LogMessages.LogError("Error initializing built in 3D applications\n" + e.ToString());
                }
            }
        }

        /// <summary>
        /// Copies the profile list from the first non-cousin aspect that has any profiles. If none
        /// has any, it reads each application in the user area from ADL, keeps those for which a
        /// profile is found, serialises that profile's properties and stores the sorted result.
        /// </summary>
        private void DoInitApplication3DList()
        {
            bool clonedList = false;
            // Look in non-cousin PartInstances for 3D application list
            RT_Radeon3D[] aspectClones = GetNotCousinable3DAspects();
            foreach (RT_Radeon3D aspect in aspectClones)
            {
                if (0 < aspect.Application3DList.Value.Value.Application3DProfiles.Count)
                {
                    // A new Application3DList is built from the found list and stored, and the
                    // search stops at the first aspect that has profiles.
                    Application3DList temp = new Application3DList(aspect.Application3DList.Value.Value);
                    Application3DList.SetValue(temp);
                    clonedList = true;
                    break;
                }
            }

            // If not PartInstances with app lists were found it must be first startup
            if (!clonedList)
            {
                Application3DList temp = new Application3DList();
                Dictionary<string, ADLApplicationRecord> appRecords = new Dictionary<string, ADLApplicationRecord>();
                appRecords = GetApplicationList(User3DArea, appRecords);
                foreach (ADLApplicationRecord record in appRecords.Values.ToList())
                {
                    nint profileRef = IntPtr.Zero;

                    try
                    {
                        string fileName = System.Runtime.InteropServices.Marshal.PtrToStringUni(record.FileName);
                        string path = System.Runtime.InteropServices.Marshal.PtrToStringUni(record.PathName);
                        string area = System.Runtime.InteropServices.Marshal.PtrToStringUni(record.Area);
                        // A search result of 0 with a non-zero pointer means a profile was found.
                        // Any other outcome skips the record, but its strings are still freed.
                        if (0 == ADL.ADL_ApplicationProfiles_ProfileOfAnApplicationX2_Search(fileName,
                                                                                               path,
                                                                                               System.Runtime.InteropServices.Marshal.PtrToStringUni(record.Version),
                                                                                               area,
                                                                                               out profileRef)
                            && IntPtr.Zero != profileRef)
                        {
                            // Get the profile data
                            Application3D temp_profile = new Application3D();
                            temp_profile.FileName = fileName;
                            temp_profile.Path = path;
                            temp_profile.ProfileName = System.Runtime.InteropServices.Marshal.PtrToStringUni(record.ProfileName);

                            StringBuilder profileString = new StringBuilder();
                            ADLPropertyRecords propertyRecords = new ADLPropertyRecords(profileRef);
                            foreach (ADLPropertyRecord propertyRecord in propertyRecords)
                            {
                                // Each property's data is decoded as UTF-16 from its first
                                // DataSize bytes.
                                string str = System.Text.Encoding.Unicode.GetString(propertyRecord.Data, 0, propertyRecord.DataSize);
                                // Profile data is flattened as name==value$$ for each property.
                                // For example, properties A=1 and B=x give "A==1$$B==x$$".
                                profileString.AppendFormat("{0}=={1}$$", propertyRecord.Name, str);
                            }
                            temp_profile.ProfileData = profileString.ToString();

                            // add profile to list
                            temp.Application3DProfiles.Add(temp_profile);
                        }
                    }
                    catch (Exception e)
                    {
                        LogMessages.Exception(e);
                    }
                    finally
                    {
                        ADL.ADL_Main_Memory_Free(record.Area);
                        ADL.ADL_Main_Memory_Free(record.FileName);
                        ADL.ADL_Main_Memory_Free(record.Notes);
                        ADL.ADL_Main_Memory_Free(record.PathName);
                        ADL.ADL_Main_Memory_Free(record.ProfileName);
                        ADL.ADL_Main_Memory_Free(record.Title);
                        ADL.ADL_Main_Memory_Free(record.Version);

                        // profileRef is freed as well, including when it is still zero because the
                        // search failed.
                        ADL.ADL_Main_Memory_Free(profileRef);
                    }
                }

                // The list is sorted by Application3D's own ordering before it is stored.
                temp.Application3DProfiles.Sort();
                this.Application3DList.SetValue(temp);
            }

            return;
        }

        /// <summary>
        /// Reads entries only when versionKey is non-empty and equals the stored last-release
        /// value. It then turns doubled backslashes back into single ones, splits on '|' and keeps
        /// each entry that BuiltIn3DApplication.TryParse accepts. On any error it returns whatever
        /// was parsed so far.
        /// </summary>
        private List<BuiltIn3DApplication> GetRegistryCFMBlackList()
        {
            List<BuiltIn3DApplication> blackList = new List<BuiltIn3DApplication>();
            try
            {
                string versionKey = string.Empty;
                string lastVersion = Settings.ReadSetting(RegistryLocation, LastReleaseKey);

                if (!string.IsNullOrEmpty(versionKey) && !string.IsNullOrEmpty(lastVersion) && versionKey.Equals(lastVersion))
                {
                    string cfmBlackList = Settings.ReadSetting(RegistryLocation, CFMBlackListKey);
                    if (cfmBlackList != null)
                    {
                        // Reverses the backslash doubling that CreateBuiltInList applies before
                        // writing.
                        cfmBlackList = cfmBlackList.Replace("\\\\", "\\");
                        // RemoveEmptyEntries drops the empty item left after the trailing '|' that
                        // ends each written entry.
                        string[] list = cfmBlackList.Split(new char[1]{'|'}, System.StringSplitOptions.RemoveEmptyEntries);

                        BuiltIn3DApplication temp;
                        foreach (string s in list)
                        {
                            temp = new BuiltIn3DApplication();
                            if (BuiltIn3DApplication.TryParse(s, out temp))
                            {
                                blackList.Add(temp);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.LogError("Error parsing registry black list\n" + e.ToString());
            }
            return blackList;
        }

        /// <summary>
        /// Keeps each record whose profile has a CrossfireProf property with a first data byte of
        /// 1. Records that have a profile without such a value are added to the registry list as
        /// path::file::area| entries.
        /// </summary>
        private List<BuiltIn3DApplication> CreateBuiltInList(IEnumerable<ADLApplicationRecord> appRecords)
        {
            List<BuiltIn3DApplication> result = new List<BuiltIn3DApplication>();
            StringBuilder blackList = new StringBuilder();

            foreach (ADLApplicationRecord record in appRecords)
            {
                nint profileRef = IntPtr.Zero;
                try
                {
                    string fileName = System.Runtime.InteropServices.Marshal.PtrToStringUni(record.FileName);
                    string path = System.Runtime.InteropServices.Marshal.PtrToStringUni(record.PathName);
                    string area = System.Runtime.InteropServices.Marshal.PtrToStringUni(record.Area);
                    if (0 == ADL.ADL_ApplicationProfiles_ProfileOfAnApplicationX2_Search(fileName,
                        path,
                        System.Runtime.InteropServices.Marshal.PtrToStringUni(record.Version),
                        area,
                        out profileRef)
                        && IntPtr.Zero != profileRef)
                    {
                        // Get the profile data
                        bool isBuiltIn = false;
                        ADLPropertyRecords propertyRecords = new ADLPropertyRecords(profileRef);
                        foreach (ADLPropertyRecord propertyRecord in propertyRecords)
                        {
                            string str = System.Text.Encoding.Unicode.GetString(propertyRecord.Data, 0, propertyRecord.DataSize);
                            if (propertyRecord.Name.Equals("CrossfireProf"))
                            {
                                // Only the first data byte is checked: 1 marks the application as
                                // built in, and any other value does not.
                                int isCFX = propertyRecord.Data[0];
                                if(isCFX == 1)
                                {
                                    isBuiltIn = true;
                                    BuiltIn3DApplication temp = new BuiltIn3DApplication();
                                    temp.FriendlyName = System.Runtime.InteropServices.Marshal.PtrToStringUni(record.Title);
                                    temp.FileName = fileName;
                                    temp.Path = path;
                                    temp.Area = area;

                                    result.Add(temp);
                                }
                            }
                        }

                        // Records whose profile search fails appear in neither the result nor the
                        // list.
                        if (!isBuiltIn)
                        {
                            // For example, path "C:\g", file "g.exe" and area "X" append
                            // "C:\g::g.exe::X|", which becomes "C:\\g::g.exe::X|" after the
                            // backslash doubling below.
                            blackList.Append(path);
                            blackList.Append("::");
                            blackList.Append(fileName);
                            blackList.Append("::");
                            blackList.Append(area);
                            blackList.Append("|");
                        }
                    }
                }
                catch (Exception e)
                {
                    LogMessages.Exception(e);
                }
                finally
                {
                    ADL.ADL_Main_Memory_Free(record.Area);
                    ADL.ADL_Main_Memory_Free(record.FileName);
                    ADL.ADL_Main_Memory_Free(record.Notes);
                    ADL.ADL_Main_Memory_Free(record.PathName);
                    ADL.ADL_Main_Memory_Free(record.ProfileName);
                    ADL.ADL_Main_Memory_Free(record.Title);
                    ADL.ADL_Main_Memory_Free(record.Version);

                    ADL.ADL_Main_Memory_Free(profileRef);
                }
            }

            // Write a new version of the  cfm black list to the registry
            blackList.Replace("\\","\\\\");
            // The stored list is replaced on every call, even when it is empty.
            Settings.WriteSetting(RegistryLocation, CFMBlackListKey, blackList.ToString());
            string lastVersion = string.Empty;
            // The last-release value is written as an empty string.
            Settings.WriteSetting(RegistryLocation, LastReleaseKey, lastVersion);

            return result;
        }

        /// <summary>
        /// Appends the records ADL returns for one area to oldList, or to a new dictionary when
        /// oldList is null, and returns it so callers can chain several areas. The first record for
        /// a key wins, and later duplicates are skipped.
        /// </summary>
        private Dictionary<string, ADLApplicationRecord> GetApplicationList(string Area, Dictionary<string, ADLApplicationRecord> oldList)
        {
            Dictionary<string, ADLApplicationRecord> newList = (oldList == null) ? new Dictionary<string, ADLApplicationRecord>() : oldList;

            int numOfApps = 0;
            nint appListPtr = IntPtr.Zero;

            try
            {
                // ADL returns numOfApps records in one array; a non-zero result adds nothing.
                if (ADL.ADL_ApplicationProfiles_Applications_Get(Area, ref numOfApps, out appListPtr) == 0)
                {
                    // Record i starts at appListPtr plus i times the marshalled record size, so
                    // the third record (i=2) begins two record sizes in. Each record is copied
                    // into a managed struct, and its pointer fields are kept for the callers to
                    // free after use.
                    for (int i = 0; i < numOfApps; i++)
                    {
                        try
                        {
                            // Increment the pointer
                            ADLApplicationRecord app = (ADLApplicationRecord)(
                                System.Runtime.InteropServices.Marshal.PtrToStructure(
                                    (nint)(appListPtr.ToInt64() +
                                           i * System.Runtime.InteropServices.Marshal.SizeOf(typeof(ADLApplicationRecord))),
                                    typeof(ADLApplicationRecord)));

                            // The key concatenates file name, path, version and area with no
                            // separators.
                            string key = System.Runtime.InteropServices.Marshal.PtrToStringUni(app.FileName) +
                                        System.Runtime.InteropServices.Marshal.PtrToStringUni(app.PathName) +
                                        System.Runtime.InteropServices.Marshal.PtrToStringUni(app.Version) +
                                        System.Runtime.InteropServices.Marshal.PtrToStringUni(app.Area);

                            // When a key is already present, the existing record is kept and this
                            // one is not stored.
                            if (!newList.ContainsKey(key))
                            {
                                newList.Add(key, app);
                            }   
                        }
                        catch (Exception e)
                        {
                            LogMessages.Exception(e);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
            finally
            {
                // Only the array is freed here; the strings its records point to remain for the
                // callers, which free them.
                ADL.ADL_Main_Memory_Free(appListPtr);
            }
            return newList;
        }

        /// <summary>
        /// Creating from a path alone is the table form called with a null table.
        /// </summary>
        private void DoCreate3DApplicationProfile(string FullPath)
        {
            DoCreate3DApplicationProfileFromTable(FullPath, null);
        }
        #endregion
        #endregion
    }
}
