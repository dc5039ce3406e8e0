/*
 * Turns one quality/performance preset into a set of requested 3D feature values, writes those
 * requests to the driver, then rereads and parses the driver state. ApplySettings first copies the
 * CrossFire mode requests into each aspect returned by GetNotCousinable3DAspects. It then calls
 * SetProperties with temporary settings, asks for a later mode switch when a reboot is needed
 * outside Longhorn OS, and ends in RefreshSettings, which fetches the driver data, parses it and
 * calls DoCancel. The availability helpers query iGA per adapter when PX dynamic mode is active,
 * and some of them also require Privilege.Everyone access. The Make_ and Parse_ methods build
 * registry property lists whose entry order is fixed, then turn the values read back into
 * Usability.
 */
using System;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Runtime
{
    /// <summary>
    /// RT_Radeon3D SmartFolder
    /// Only DirectX3D settings are available for UIL and SR
    /// Although OGL (driver) settings are included for completeness
    /// </summary>
    public sealed partial class RT_Radeon3D : RT_GraphicsAspect, IRadeon3DApplicationProfilesAspect
    {
        #region CCC Buttons
        // Currently 5 buttons;
        // CONFIGURATION_PERFORMANCE_BALANCED_QUALITY_PREVIEW_1
        // CONFIGURATION_PERFORMANCE_BALANCED_QUALITY_PREVIEW_2
        // CONFIGURATION_PERFORMANCE_BALANCED_QUALITY_PREVIEW_3
        // CONFIGURATION_PERFORMANCE_BALANCED_QUALITY_PREVIEW_4
        // CONFIGURATION_PERFORMANCE_BALANCED_QUALITY_PREVIEW_0

        /// <summary>
        /// Apply the PRIRETIA 3D Quality Performance slider Graphics features.
        /// </summary>
        public void Main3DPostProcessing()
        {
            // Every preset writes the same ten requested fields, so whichever preset runs fully
            // overwrites the previous requests; an unrecognized value reaches default and leaves
            // every request as it was. The presets differ only in AA control and samples, AF
            // samples, VS_OGL, TL and CAI.
            switch (sRadeon3D.Main.Control.Requested)
            {
                // Both performance presets leave AA and AF under application control with zero
                // samples; OptPerformance differs from HiPerformance only in requesting TL
                // Performance instead of Quality.
                case COPBQO.OptPerformance:
                    sRadeon3D.AA.Control.Requested = OAO.App;
                    sRadeon3D.EQAA.Control.Requested = EQAA_CoverageSamples.None;
                    sRadeon3D.AA.Samples.Requested = 0;
                    sRadeon3D.AF.Control.Requested = APQ.App;
                    sRadeon3D.AF.Samples.Requested = 0;
                    sRadeon3D.VS_OGL.Control.Requested = OPQO.Off;
                    sRadeon3D.TL.Control.Requested = HQPH.Performance;
                    sRadeon3D.TB_OGL.Control.Requested = DE.Disable;
                    sRadeon3D.TAA_D3D.Control.Requested = DEE.Disable;
                    sRadeon3D.CAI.Control.Requested = DEE.Enable2;

                    break;
                case COPBQO.HiPerformance:
                    sRadeon3D.AA.Control.Requested = OAO.App;
                    sRadeon3D.EQAA.Control.Requested = EQAA_CoverageSamples.None;
                    sRadeon3D.AA.Samples.Requested = 0;
                    sRadeon3D.AF.Control.Requested = APQ.App;
                    sRadeon3D.AF.Samples.Requested = 0;
                    sRadeon3D.VS_OGL.Control.Requested = OPQO.Off;
                    sRadeon3D.TL.Control.Requested = HQPH.Quality;
                    sRadeon3D.TB_OGL.Control.Requested = DE.Disable;
                    sRadeon3D.TAA_D3D.Control.Requested = DEE.Disable;
                    sRadeon3D.CAI.Control.Requested = DEE.Enable2;

                    break;
                // Balanced is the first preset that turns VS_OGL on and uses HiQuality TL, and it
                // switches CAI from Enable2 to Enable, while AA and AF are still left to the
                // application.
                case COPBQO.Balanced:
                    sRadeon3D.AA.Control.Requested = OAO.App;
                    sRadeon3D.EQAA.Control.Requested = EQAA_CoverageSamples.None;
                    sRadeon3D.AA.Samples.Requested = 0;
                    sRadeon3D.AF.Control.Requested = APQ.App;
                    sRadeon3D.AF.Samples.Requested = 0;
                    sRadeon3D.VS_OGL.Control.Requested = OPQO.On;
                    sRadeon3D.TL.Control.Requested = HQPH.HiQuality;
                    sRadeon3D.TB_OGL.Control.Requested = DE.Disable;
                    sRadeon3D.TAA_D3D.Control.Requested = DEE.Disable;
                    sRadeon3D.CAI.Control.Requested = DEE.Enable;

                    break;

                case COPBQO.HiQuality:
                    // From here AA is forced on rather than left to the application; AF control
                    // stays App but gets a nonzero sample count, e.g. 2 AA samples and 8 AF here
                    // versus 4 and 16 for OptQuality.
                    sRadeon3D.AA.Control.Requested = OAO.On;
                    sRadeon3D.EQAA.Control.Requested = EQAA_CoverageSamples.None;
                    sRadeon3D.AA.Samples.Requested = 2;
                    sRadeon3D.AF.Control.Requested = APQ.App;
                    sRadeon3D.AF.Samples.Requested = 8;
                    sRadeon3D.VS_OGL.Control.Requested = OPQO.On;
                    sRadeon3D.TL.Control.Requested = HQPH.HiQuality;
                    sRadeon3D.TB_OGL.Control.Requested = DE.Disable;
                    sRadeon3D.TAA_D3D.Control.Requested = DEE.Disable;
                    sRadeon3D.CAI.Control.Requested = DEE.Enable;

                    break;

                case COPBQO.OptQuality:
                    sRadeon3D.AA.Control.Requested = OAO.On;
                    sRadeon3D.EQAA.Control.Requested = EQAA_CoverageSamples.None;
                    sRadeon3D.AA.Samples.Requested = 4;
                    sRadeon3D.AF.Control.Requested = APQ.App;
                    sRadeon3D.AF.Samples.Requested = 16;
                    sRadeon3D.VS_OGL.Control.Requested = OPQO.On;
                    sRadeon3D.TL.Control.Requested = HQPH.HiQuality;
                    sRadeon3D.TB_OGL.Control.Requested = DE.Disable;
                    sRadeon3D.TAA_D3D.Control.Requested = DEE.Disable;
                    sRadeon3D.CAI.Control.Requested = DEE.Enable;

                    break;

                default:
                    break;
            }
            return;
        }
        #endregion

        #region IAspect methods
        /// <summary>
        /// Returns true only when SetProperties succeeds; on failure no refresh happens, so the
        /// parsed state keeps its earlier values.
        /// </summary>
        private bool ApplySettings()
        {
            bool needReboot = false;

            // CrossFire mode values come from this instance's sRadeon3D and are pushed into each
            // related aspect before the property write, so those aspects already hold the
            // requested mode when settings are applied.
            foreach (RT_Radeon3D each3DComponent in GetNotCousinable3DAspects())
            {
                each3DComponent.ApplyCrossFireMode(sRadeon3D);
            }
            // SetProperties may set needReboot through the reference; the flag is acted on only
            // when isLonghornOS is false, and then the mode switch is requested for later rather
            // than done now.
            if (SetProperties(TypeSettings.Temporary, ref needReboot))
            {
                if (!isLonghornOS)
                {
                    if (needReboot)
                    {
                        iGA.RequestModeSwitchLater();
                    }
                }
                // Rereading after a successful write makes the parsed values reflect what the
                // driver now holds.
                RefreshSettings();
                return true; // Success
            }
            else
            {
                return false;     // Fail
            }
        }

        /// <summary>
        /// Only values marked unapplied are copied, so a control that is already applied leaves the
        /// target's current value unchanged; the two controls are checked independently of each
        /// other.
        /// </summary>
        private void ApplyCrossFireMode(SRadeon3D clientSAspect)
        {
            // The reporter is expected to throw; the values below are read from the caller's
            // clientSAspect.
            if (null == clientSAspect)
            {
                LogMessages.ReportNullArgumentAndThrowException("clientSAspect as SRadeon3D");
            }

            if (clientSAspect.CrossFireMode.CrossFireMode_Control.UnApplied())
            {
                CrossFireModeControl_Current.SetValue(clientSAspect.CrossFireMode.CrossFireMode_Control.Requested);
            }
            if (clientSAspect.CrossFireMode.CrossFireMode_AsOtherAppControl.UnApplied())
            {
                CrossFireModeOtherApp_Current.SetValue(clientSAspect.CrossFireMode.CrossFireMode_AsOtherAppControl.Requested);
            }
        }

        #endregion

        #region Private methods
        /// <summary>
        /// With a driver present, the multi-GPU status is updated first, then the data is fetched
        /// through iDEM_ds_1010 with BDF_ when that interface exists, otherwise through iDEM_ds.
        /// Without a driver Parse runs directly. DoCancel is called on every path, including after
        /// a failed fetch.
        /// </summary>
        private void RefreshSettings()
        {
            if (!NullDriver)
            {
                UpdateMVPUStatus();

                int ret;
                // Only need to call one.
                if (null != iDEM_ds_1010)
                {
                    ret = iDEM_ds_1010.Get(Adapter.SAdapter.Index, BDF_, aL);
                }
                else
                {
                    ret = iDEM_ds.Get(Adapter.SAdapter.Index, aL);
                }
                if (ret == 0)       // success
                {
                    Parse();
                }
                else
                {
                    // A nonzero return skips Parse, so the fields keep the values from the
                    // previous parse.
                    LogMessages.LogError("iDEM_ds interface call failed");
                }

            }
            else
            {
                Parse();
            }

            DoCancel();
        }

        private void UpdateMVPUStatus()
        {
            // Both flags are reset first, so they stay false when iDEM_QVPU is null or when
            // neither query returns 0.
            isMVPUSupported = false;
            isMVPUEnabled = false;

            if (null != iDEM_QVPU)
            {
                QuadVPUInfoStruct QuadVPUInfo;
                QuadVPUInfo = new QuadVPUInfoStruct(); // default

                // A successful quad query returns at once. The multi-GPU query is tried only when
                // the quad query fails, and only when iDEM_QVPU is non-null, because that check
                // encloses both queries.
                if (iDEM_QVPU.GetQuadVPUInfo(Adapter.SAdapter.Index, Adapter.SAdapter.UDID, ref QuadVPUInfo) == 0)
                {
                    isMVPUSupported = QuadVPUInfo.Supported;
                    isMVPUEnabled = QuadVPUInfo.CurrentState;
                    return;
                }
                // Not Quad supported... let's see if we have multi-supported
                if (null != iDEM_MVPU)
                {
                    MultiVPUInfoStruct MultiGPUInfo = new MultiVPUInfoStruct(); // default
                    if (iDEM_MVPU.GetMultiVPUInfo(Adapter.SAdapter.Index, ref MultiGPUInfo) == 0)
                    {
                        isMVPUSupported = MultiGPUInfo.Supported;
                        isMVPUEnabled = MultiGPUInfo.CurrentStatus;
                    }
                }
            }
        }
        #endregion

        #region Server methods
        /// <summary>
        /// Copies availability values already held in this instance's fields into sRadeon3D. It
        /// performs no queries of its own, so those fields must be filled before it is called.
        /// </summary>
        void SetAvailability()
        {
            // Set up availability flags...
            // The reality is, once we can get one of those flags
            // instance it's pretty safe to assume the rest of the features are available

            ///////////////////////////////////////////////////////
            //  1. Smoothvision HD office...
            ///////////////////////////////////////////////////////
            sRadeon3D.SmoothVision_Name = svName;

            ///////////////////////////////////////////////////////
            //  2. APIspecific feature available
            ///////////////////////////////////////////////////////
            sRadeon3D.isAPISpecificSupported = isAPISpecificSupported;

            ///////////////////////////////////////////////////////
            //  3. OGL_Specific feature available
            ///////////////////////////////////////////////////////
            sRadeon3D.isOGLSpecificSupported = isOGLSpecificSupported;

            ///////////////////////////////////////////////////////
            //  4. NoPreview
            ///////////////////////////////////////////////////////
            sRadeon3D.isNoPreviewSupported = isNoPreviewSupported;
        }

        /// <summary>
        /// Only the support check applies here; unlike the API- and OGL-specific checks, there is
        /// no access-privilege gate.
        /// </summary>
        bool GetNoPreviewAvailability()
        {
            bool isNoPreviewSupported = GetSupported(NoPreview_Name);

            return isNoPreviewSupported;
        }

        bool GetAPISpecificAvailability()
        {
            // The result is true only when the feature is supported and its access is
            // Privilege.Everyone; any other privilege turns a supported feature into false.
            bool isAPISpecificSupported = GetSupported(APISpecific_Name);
            if (isAPISpecificSupported)
            {
                // A supported feature is still reported as unavailable unless access is
                // Privilege.Everyone.
                Privilege accessPermission = IGraphicsAdapter.Accessible(AspectName_, APISpecific_Name);
                if (Privilege.Everyone != accessPermission)
                {
                    isAPISpecificSupported = false;
                }
            }

            return isAPISpecificSupported;
        }

        bool GetOGLSpecificAvailability()
        {
            // Same two-step check as GetAPISpecificAvailability, applied to OGL_Specific_Name.
            bool isOGLSpecificSupported = GetSupported(OGL_Specific_Name);
            if (isOGLSpecificSupported)
            {
                Privilege accessPermission = IGraphicsAdapter.Accessible(AspectName_, OGL_Specific_Name);
                if (Privilege.Everyone != accessPermission)
                {
                    isOGLSpecificSupported = false;
                }
            }

            return isOGLSpecificSupported;
        }

        /// <summary>
        /// The query is scoped to AdapterIndex_ only in PX dynamic mode with a non-negative index.
        /// A negative index, or PX dynamic mode off, falls back to the unscoped overload.
        /// </summary>
        bool GetAvailability(string strFeature)
        {
            bool isAvalibleByPX = false;

            if ((true == IsPXDynamicMode_) && (AdapterIndex_ >= 0))
            {
                isAvalibleByPX = iGA.Available(AdapterIndex_, strFeature);
            }
            else
            {
                isAvalibleByPX = iGA.Available(strFeature);
            }

            return isAvalibleByPX;
        }

        /// <summary>
        /// Mirrors GetAvailability but asks whether the feature is supported rather than available,
        /// with the same adapter-scoping rule.
        /// </summary>
        bool GetSupported(string strFeature)
        {
            bool isSupportedByPX = false;

            if ((true == IsPXDynamicMode_) && (AdapterIndex_ >= 0))
            {
                isSupportedByPX = iGA.Supported(AdapterIndex_, strFeature);
            }
            else
            {
                isSupportedByPX = iGA.Supported(strFeature);
            }

            return isSupportedByPX;
        }

        /// <summary>
        /// Returns the index of the first adapter whose bus, device and function numbers all match;
        /// the adapter's DeviceNo is compared with bdf.DriverNo. No match returns -1.
        /// </summary>
        int GetOneAdapterIndexbasedOnBDF(BDFDataStruct bdf)
        {
            // returning result is inited  to -1, only for the input in IDEMCaptureEvents_0601 callback.
            int ret = -1;

            // Any exception during the search is swallowed and -1 is returned, including one
            // raised when an adapter is not an SGraphicsAdapter and the as cast yields null.
            try
            {
                SAdapter[] sAdapters = iGC.GetSAdapters();
                foreach (SAdapter oneSAdapter in sAdapters)
                {
                    // The following cast can be static since parent aspect should be aware of sAdapter type
                    SGraphicsAdapter OnesGraphicsAdapter = oneSAdapter as SGraphicsAdapter;

                    if( OnesGraphicsAdapter.BDF.BusNo == bdf.BusNo )
                    {
                        if( OnesGraphicsAdapter.BDF.DeviceNo == bdf.DriverNo )
                        {
                            if( OnesGraphicsAdapter.BDF.FunctionNo == bdf.FunctionNo )
                            {
                                ret = OnesGraphicsAdapter.Index;
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
                // Should not pass incorrect parameter in iDEM_ds.Get(m_GraphicsAdapter.Index, m_BDF, aLightweight);
                // keep ret is -1 in this case
            }
            return ret;
        }
        #endregion

        #region CrossFire Implementation

        /// <summary>
        /// Builds a one-entry property list whose only entry, at index 0, is the _NA value under
        /// umdRegistryPath; Parse_Application3DList reads p[0] for that value.
        /// </summary>
        private void Make_Application3DList(SRadeon3D s, out FeatureSetting f)
        {
            string instanceName = s.Application3DList.InstanceName;
            f.Name = instanceName;

            PropertySetting[] p = new PropertySetting[1];

            // The order of PropertySettings in the arry is critical !
            // _NA
            p[0].ReadOnly.PropertyName = (instanceName + regkeyName_NA);
            p[0].ReadOnly.SubKeyName = umdRegistryPath;

            f.PropertyList = p;
        }

        private void Parse_Application3DList(SRadeon3D s, FeatureSetting f)
        {
            string featureName = s.Application3DList.InstanceName;

            // An empty instance name returns before the usability update, so
            // UsabilityApplication3DList keeps its previous value.
            if (featureName.Length <= 0)
            {
                return;
            }

            PropertySetting[] p = f.PropertyList;

            // Without a driver the queries are skipped and the value built by Usability(true) is
            // stored unchanged.
            Usability XFireUse = new Usability(true);
            try
            {
                if (!NullDriver)
                {
                    XFireUse.Available = GetAvailability(s.Application3DList.InstanceName);
                    XFireUse.Supported = GetSupported(s.Application3DList.InstanceName);
                    XFireUse.Accessible = IGraphicsAdapter.Accessible(AspectName_, s.Application3DList.InstanceName);

                    // Check Registry value on not Supported
                    int readInt = -1;
                    // If the value is an integer, it is a not-supported error code
                    if (int.TryParse(p[0].ReadOnly.PropertyValue, out readInt))
                    {
                        // All three query results are overridden, so a stored integer wins over
                        // whatever iGA and IGraphicsAdapter reported. A null or non-numeric value
                        // fails TryParse and leaves the query results in place.
                        XFireUse.Available = false;
                        XFireUse.Supported = false;
                        XFireUse.Accessible = Privilege.Nobody;
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown; the usability value, filled as far as
                // it got, is still stored below.
                LogMessages.Exception(e, "Error parsing Application3DList");
            }

            this.UsabilityApplication3DList.SetValue(XFireUse);
        }


        private void Make_CrossFireMode(SRadeon3D s, out FeatureSetting f)
        {
            string featureName = s.CrossFireMode.InstanceName;

            // The order of PropertySettings in the array is critical !
            f.Name = featureName;

            // Three entries in the fixed order _NA, _SET, _DEF, all under umdRegistryPath. Each
            // name is the instance name followed by its suffix, e.g. featureName plus
            // regkeyName_SET at index 1.
            PropertySetting[] p = new PropertySetting[3];
            // _NA
            p[0].ReadOnly.PropertyName = (featureName + regkeyName_NA);
            p[0].ReadOnly.SubKeyName = umdRegistryPath;            
            // _SET
            p[1].ReadOnly.PropertyName = (featureName + regkeyName_SET);
            p[1].ReadOnly.SubKeyName = umdRegistryPath;            
            // _DEF
            p[2].ReadOnly.PropertyName = (featureName + regkeyName_DEF);
            p[2].ReadOnly.SubKeyName = umdRegistryPath;

            f.PropertyList = p;
        }
        #endregion
    }
}
