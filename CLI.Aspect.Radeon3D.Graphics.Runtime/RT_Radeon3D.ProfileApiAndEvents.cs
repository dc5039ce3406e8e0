/*
 * Connects the Radeon3D runtime aspect to the runtime component, the driver and the registry.
 * Profile commands and the VSync refresh go through IRTComponent.Invoke with a command constant,
 * the adapter's caste instance name and index, and this aspect's handler; each call does nothing
 * when no component is attached. A registry event on a key under HKCU Software\PRIRETIA\ACE is
 * bound to VSyncRegistryEventHandler, and the key path is created first. Anti-aliasing levels
 * become driver sample and multi-VPU values, and UpdateMVPUState2Driver writes them when a
 * reconstruct finds the multi-VPU state changed.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using VELVIVEX.AEM.Plugin.REG.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using Microsoft.Win32;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Runtime
{
    using CLI = VELVIVEX.CLI;
    using DEM = VELVIVEX.DEM.Graphics;
    using AEM = VELVIVEX.NEWAEM.Foundation;
    using LOG = VELVIVEX.LOG.Foundation;
    using CCC = VELVIVEX.CLI.Aspect.Radeon3D.Graphics;

    public sealed partial class RT_Radeon3D : RT_GraphicsAspect, CCC.Shared.IRadeon3DApplicationProfilesAspect
    {
        #region Helpers
        /// <summary>
        /// Copies the two requested CrossFire values from the client copy into sRadeon3D. Each
        /// value is written only when it differs, so an equal value leaves the field untouched.
        /// </summary>
        private void DoPutCrossFireMode(CCC.Shared.SRadeon3D c)
        {
            // A null client copy goes to the log helper's null-argument report before any of its
            // fields are read.
            if (c == null)
            {
                LOG.LogMessages.ReportNullArgumentAndThrowException("clientSAspect as SRadeon3D");
            }
            if (sRadeon3D.CrossFireMode.CrossFireMode_Control.Requested != c.CrossFireMode.CrossFireMode_Control.Requested)
            {
                sRadeon3D.CrossFireMode.CrossFireMode_Control.Requested = c.CrossFireMode.CrossFireMode_Control.Requested;
            }
            if (sRadeon3D.CrossFireMode.CrossFireMode_AsOtherAppControl.Requested != c.CrossFireMode.CrossFireMode_AsOtherAppControl.Requested)
            {
                sRadeon3D.CrossFireMode.CrossFireMode_AsOtherAppControl.Requested = c.CrossFireMode.CrossFireMode_AsOtherAppControl.Requested;
            }
        }
        #endregion

        #region RT_GraphicsAspect Impl
        /// <summary>
        /// Takes the multi-VPU flags before RefreshSettings so they can be compared with the
        /// refreshed values. If the snapshot were taken after the refresh, a change could never be
        /// seen and the driver would not be updated.
        /// </summary>
        protected override void DoReconstruct()
        {
            bool oldMVPUState = isMVPUEnabled;
            bool oldMVPUSupported = isMVPUSupported;
            RefreshSettings();
            // The driver is written when either the enabled flag or the supported flag changed.
            // For example, supported staying true while enabled goes from false to true triggers a
            // write.
            if (oldMVPUState != isMVPUEnabled || oldMVPUSupported != isMVPUSupported)
            {
                UpdateMVPUState2Driver();
            }
        }

        protected override void DoRefresh()
        {
            RefreshSettings(); 
        }

        /// <summary>
        /// Marks sRadeon3D as changed and then builds a new SRadeon3D from it as SAspect, so
        /// listeners get a new object instead of the live state.
        /// </summary>
        protected override void DoPreNotify()
        {
            ((CLI.Foundation.SCCAA)sRadeon3D).NoteChange();
            SAspect = new CLI.Aspect.Radeon3D.Graphics.Shared.SRadeon3D(sRadeon3D);
        }

        protected override bool DoIsRebootRequire()
        {
            // Reads the nested Value of RebootRequire.
            return RebootRequire.Value.Value;
        }
        #endregion

        #region APPPROFILE methods
        /// <summary>
        /// Unlike the other profile commands, init passes -1 in place of the adapter index.
        /// </summary>
        public void Init3DApplicationProfiles()
        {
            if (IRTComponent != null)
            {
                IRTComponent.Invoke(Adapter.Caste.InstanceName, -1, InstanceName, RuntimeInvokeHandler, APPPROFILE_INIT);
            }
        }

        public void Create3DApplicationProfile(string FullPath)
        {
            if (IRTComponent != null)
            {
                IRTComponent.Invoke(Adapter.Caste.InstanceName, Adapter.SAdapter.Index, InstanceName, RuntimeInvokeHandler, APPPROFILE_CREATE, FullPath);
            }
        }

        /// <summary>
        /// Same as Create3DApplicationProfile, but the profile settings table is passed as an extra
        /// argument. The table is keyed by section and then by setting name.
        /// </summary>
        public void Create3DApplicationProfileFromTable(string FullPath, Dictionary<string, Dictionary<string, string>> ProfileSettings)
        {
            if (IRTComponent != null)
            {
                IRTComponent.Invoke(Adapter.Caste.InstanceName, Adapter.SAdapter.Index, InstanceName, RuntimeInvokeHandler, APPPROFILE_CREATE, FullPath, ProfileSettings);
            }
        }

        public void Update3DApplicationProfile(string FullPath)
        {
            if (IRTComponent != null)
            {
                IRTComponent.Invoke(Adapter.Caste.InstanceName, Adapter.SAdapter.Index, InstanceName, RuntimeInvokeHandler, APPPROFILE_UPDATE, FullPath);
            }
        }

        public void Update3DApplicationProfileFromTable(string FullPath, Dictionary<string, Dictionary<string, string>> ProfileSettings)
        {
            if (IRTComponent != null)
            {
                IRTComponent.Invoke(Adapter.Caste.InstanceName, Adapter.SAdapter.Index, InstanceName, RuntimeInvokeHandler, APPPROFILE_UPDATE, FullPath, ProfileSettings);
            }
        }

        public void Delete3DApplicationProfile(string FullPath)
        {
            if (IRTComponent != null)
            {
                IRTComponent.Invoke(Adapter.Caste.InstanceName, Adapter.SAdapter.Index, InstanceName, RuntimeInvokeHandler, APPPROFILE_DELETE, FullPath);
            }
        }

        /// <summary>
        /// Sends the load command through each aspect returned by GetNotCousinable3DAspects, not
        /// only this one. Every call uses that aspect's own component, adapter, name and handler,
        /// and aspects with no component are skipped.
        /// </summary>
        public void Load3DApplicationProfile(string FullPath)
        {
            RT_Radeon3D[] aspects = GetNotCousinable3DAspects();
            foreach (RT_Radeon3D aspect in aspects)
            {
                if (aspect.IRTComponent != null)
                {
                    aspect.IRTComponent.Invoke(aspect.Adapter.Caste.InstanceName, aspect.Adapter.SAdapter.Index, aspect.InstanceName, aspect.RuntimeInvokeHandler, APPPROFILE_LOAD, FullPath);
                }
            }
        }

        #endregion

        #region VSync Event
        /// <summary>
        /// Runs when the watched VSync registry key fires. The refresh command is sent only when
        /// UnApplied() is false and a component is attached.
        /// </summary>
        private void VSyncRegistryEventHandler(object sender, EventArgs eventArgs)
        {
            if (!UnApplied())
            {
                if (IRTComponent != null)
                {
                    IRTComponent.Invoke(Adapter.Caste.InstanceName, Adapter.SAdapter.Index, InstanceName, RuntimeInvokeHandler, VSYNC_REFRESH);
                }
            }
        }

        /// <summary>
        /// Builds the key one level at a time under HKCU. Each level is opened and created only if
        /// it is missing. Any exception is logged and not rethrown, so the levels already created
        /// stay in place.
        /// </summary>
        private void CreateSubKeys4Vsync(string vSyncRegKeyLocation)
        {
            // Empty segments from leading, trailing or doubled backslashes are skipped below, so
            // "\A\\B" still builds Software\PRIRETIA\ACE\A\B.
            string[] vSyncRegKeySplit = vSyncRegKeyLocation.Split('\\');
            string subKey = @"Software\PRIRETIA\ACE";
            RegistryKey key = null;
            try
            {
                foreach (string str in vSyncRegKeySplit)
                {
                    if (!string.IsNullOrEmpty(str))
                    {
                        subKey += (@"\" + str);
                        using (key = Registry.CurrentUser.OpenSubKey(subKey))
                        {
                            if (key == null)
                            {
                                key = Registry.CurrentUser.CreateSubKey(subKey);
                            }
                        }
                    }
                }
            }
            catch(Exception e)
            {
                LOG.LogMessages.Exception(e);
            }
        }
        #endregion VSync Event

        #region AntiAliasing
        /// <summary>
        /// Returns driver values for the given level without writing them to the driver. Unless
        /// NullDriver is set, the multi-VPU status is refreshed first so the translators see the
        /// current state.
        /// </summary>
        public Dictionary<string, string> UpdateAASettings(int AALevel, bool useEQAA)
        {
            if(!NullDriver)
            {
                UpdateMVPUStatus();
            }

            // -1 is the value returned for any output that the chosen translator does not set.
            int aaDriver = -1;
            int mvpuState = -1;
            if (useEQAA)
            {
                TranslateEQAAToDriver(AALevel, ref aaDriver, ref mvpuState);
            }
            else
            {
                TranslateAAToDriver(AALevel, ref aaDriver, ref mvpuState);
            }

            // The map is keyed by the Samples and MultiVPU property instance names, and the values
            // are decimal strings.
            var d = new Dictionary<string, string>()
                        {
                            { sRadeon3D.AA.Samples.InstanceName, aaDriver.ToString() },
                            { sRadeon3D.AA.MultiVPU.InstanceName, mvpuState.ToString() },
                        };
            return d;
        }
        #endregion AntiAliasing

        #region 3D Application Profiles (APPPROFILE)
        /// <summary>
        /// Returns null and logs an error if the cached list is not set yet. Otherwise it returns a
        /// new list of the same size, and each entry is constructed from the cached one.
        /// </summary>
        public List<CCC.Shared.BuiltIn3DApplication> GetBuiltIn3DApplications()
        {
            if (BuiltIn3DApplications == null)
            {
                LOG.LogMessages.LogError("GetBuiltIn3DApplications is called before initialization!");
                return null;
            }
            List<CCC.Shared.BuiltIn3DApplication> returnList =
                new List<CCC.Shared.BuiltIn3DApplication>(BuiltIn3DApplications.Count);
            foreach (var aBuiltIn3DApplication in BuiltIn3DApplications)
            {
                returnList.Add(new CCC.Shared.BuiltIn3DApplication(aBuiltIn3DApplication));
            }
            return returnList;
        }

        /// <summary>
        /// Runs the lookup on a separate thread and waits at most 5000 ms. If the join times out,
        /// the method still returns, reading ReturnValue as it stands at that moment. Only a
        /// ReturnValue of 1 counts as true.
        /// </summary>
        public bool BuiltInProfileExists(string applicationName, string applicationPath, string applicationVersion)
        {
            var work = new ADLWork();
            work.applicationName = applicationName;
            work.applicationPath = applicationPath;
            work.applicationVersion = applicationVersion;
            Thread thread = new Thread(new ThreadStart(work.BuiltInProfileExists));
            thread.Start();
            thread.Join(5000);
            return work.ReturnValue == 1;
        }
        #endregion 3D Application Profiles (APPPROFILE)

        private void RegisterREGEvents()
        {
            try
            {
                // Registration happens only when neither the action nor the event exists, so
                // calling this again after a successful registration does nothing.
                if (VSyncAppREGAction == null && VSyncAppREGEvent == null)
                {
                    //build REG Node with all sub keys
                    CreateSubKeys4Vsync(VSyncRegEventLocation + @"\" + VSyncValueRegKey);  

                    VSyncAppREGAction = new AEM.PrivateAction(VSyncRegistryEventHandler);

                    // This path joins VSyncRegEventLocation directly after the ACE prefix with no
                    // separator. CreateSubKeys4Vsync, by contrast, skips empty segments. So the
                    // location must start with a backslash for both to name the same key.
                    REGEventDescriptor oVSyncAppRegEventDesc = new REGEventDescriptor(
                        "HKCU",
                        @"Software\PRIRETIA\ACE" + VSyncRegEventLocation + @"\" + VSyncValueRegKey);
                    VSyncAppREGEvent = new AEM.PrivateEvent(oVSyncAppRegEventDesc);
                    VSyncAppREGAction.Bind(VSyncAppREGEvent);
                }
            }
            catch(Exception e)
            {
                // Failures are logged and not rethrown. A partly built action or event can remain
                // assigned, which blocks a later retry.
                LOG.LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Unbinds before deleting, then clears both fields so RegisterREGEvents can run again. If
        /// only one of the two is set, nothing is done.
        /// </summary>
        private void UnRegisterREGEvents()
        {
            if (VSyncAppREGAction != null && VSyncAppREGEvent != null)
            {
                VSyncAppREGAction.Unbind(VSyncAppREGEvent);
                VSyncAppREGAction.Delete();
                VSyncAppREGEvent.Delete();
                VSyncAppREGAction = null;
                VSyncAppREGEvent = null;
            }
        }

        #region Helpers
        /// <summary>
        /// Returns SAspect as SRadeon3D. It logs mName and returns null when SAspect is null or is
        /// another type.
        /// </summary>
        CCC.Shared.SRadeon3D Check3D(string mName)
        {
            if (SAspect != null)
            {
                CLI.Aspect.Radeon3D.Graphics.Shared.SRadeon3D sGraphics = SAspect as CLI.Aspect.Radeon3D.Graphics.Shared.SRadeon3D;
                if (sGraphics != null)
                {
                    return sGraphics;
                }
                LOG.LogMessages.LogError("sAspect is not SRadeon3D in " + mName);
            }
            else
            {
                LOG.LogMessages.LogError("sAspect is null in " + mName);
            }
            return null;
        }
        #endregion

        bool UpdateMVPUState2Driver()
        {
            bool setAAResult = false;

            // Set AA setting based on AAMode
            int aaDriver = -1, mVPUState = -1;
            // EQAA takes precedence: it is used only when it is visible and its control is
            // Enhance. Otherwise plain AA is used if visible. If neither applies, both values stay
            // -1.
            if(sRadeon3D.EQAA.VisibleToPRIRETIA && sRadeon3D.EQAA.Control.Current == CCC.Shared.EQAA_CoverageSamples.Enhance)
            {
                TranslateEQAAToDriver(sRadeon3D.AA.Samples.Current, ref aaDriver, ref mVPUState);
            }
            else if (sRadeon3D.AA.VisibleToPRIRETIA)
            {
                TranslateAAToDriver(sRadeon3D.AA.Samples.Current, ref aaDriver, ref mVPUState);
            }

            // Only the multi-VPU value is checked. If it is still -1, the driver is not written
            // and the method returns false.
            if (mVPUState != -1)
            {
                setAAResult = SetAA((int)sRadeon3D.AA.Control.Current, aaDriver, mVPUState);
            }

            return setAAResult;
        }

        // Called by UpdateMVPUState2Driver(), to push MVPU state to driver.
        private bool SetAA(int aaControl, int aaDriver, int mvpuState)
        {
            bool success = false;

            // With NullDriver set, nothing is sent and the method returns false.
            if (!NullDriver)
            {
                // Builds three properties (AA control, sample count, multi-VPU state) under
                // umdRegistryPath, wraps them in one AA feature, and wraps that in one Radeon3D
                // aspect entry.
                DEM.PropertySetting[] PS = new DEM.PropertySetting[3];
                PS[0].WriteRead.PropertyName = sRadeon3D.AA.Control.InstanceName;
                PS[1].WriteRead.PropertyName = sRadeon3D.AA.Samples.InstanceName;
                PS[2].WriteRead.PropertyName = sRadeon3D.AA.MultiVPU.InstanceName;
                PS[0].WriteRead.PropertyValue = aaControl.ToString();
                PS[1].WriteRead.PropertyValue = aaDriver.ToString();
                PS[2].WriteRead.PropertyValue = mvpuState.ToString();

                PS[0].WriteRead.SubKeyName = umdRegistryPath;
                PS[1].WriteRead.SubKeyName = umdRegistryPath;
                PS[2].WriteRead.SubKeyName = umdRegistryPath;

                DEM.AspectSetting[] DAS = new DEM.AspectSetting[1];
                DAS[0].Name = CCC.Shared.SRadeon3D.AspectName;
                DAS[0].FeatureList = new DEM.FeatureSetting[1];
                DAS[0].FeatureList[0] = new DEM.FeatureSetting(sRadeon3D.AA.InstanceName, PS);

                // The 1010 interface is preferred and also takes BDF_, and the older interface is
                // the fallback. A return code of 0 counts as success.
                if (iDEM_ds_1010 != null)
                {
                    success = iDEM_ds_1010.Set(Adapter.SAdapter.Index, BDF_, DAS) == 0;
                }
                else if (iDEM_ds != null)
                {
                    success = iDEM_ds.Set(Adapter.SAdapter.Index, DAS) == 0;
                }
                else
                {
                    LOG.LogMessages.LogError("Both iDEM_ds and iDEM_ds_1010 are null");
                    success = false;
                }                
            }
            return success;
        }

    }
}
