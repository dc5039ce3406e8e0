/*
 * Maps a top-level 3D experience mode onto requested values for each rendering feature, pushes
 * temporary settings to the driver and reads them back, and reports which optional features the
 * adapter offers. Main3DPostProcessing rewrites the Requested fields of sRadeon3D according to
 * Main.Control.Requested. ApplySettings calls SetProperties and, on success, RefreshSettings.
 * RefreshSettings reloads multi-VPU state and driver settings into adapterSettings, then calls
 * Parse and DoCancel. The availability helpers query graphicsAdapter either globally or for one
 * adapter index in PX dynamic mode, and two of them also require ReadWrite privilege.
 */
using System;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

using DEMGFX0601 = VELVIVEX.DEM.Graphics;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Runtime
{
    /// <summary>
    /// 3D settings on display properties
    /// </summary>
    public sealed partial class RT_Radeon3D : RT_GraphicsAspect
    {
        private static readonly int TotalFeatures = 20;
        private static readonly int RegistryFeatures = 19;
        private static readonly string Invalid = "Invalid DriverSettings propertyValue: ";
        private static readonly object MyAspectLock = new object();
        /// <summary>
        /// Feature names passed both to the support query and to the privilege check in the
        /// availability helpers below.
        /// </summary>
        private static readonly string OGL_Specific_Name = "OGL_Specific";
        private static readonly string APISpecific_Name = "APISpecific";
        private static readonly string NoPreview_Name = "NoPreview";

        // System Registry
        private static string umdRegistryPath = "UMD";
        private static string regkeyName_DEF = "_DEF";
        private static string ACE_Name = "ACE";
        private static object lockMe = new object();

        /// <summary>
        /// Overwrites only Requested values on sRadeon3D and calls nothing to apply them. A mode
        /// matched by no case, through default, leaves every requested value as it was.
        /// </summary>
        public void Main3DPostProcessing()
        {
            #region 3D Experience adjustment

            switch (sRadeon3D.Main.Control.Requested)
            {
                // The two Standard modes differ only in tessellation: Performance here, High in
                // Standard_Image_Quality. Both turn AA and AF fully off with zero samples.
                case MainControlMode.Standard_Power_3D_Experience:
                    #region Standard_Power_3D_Experience
                    sRadeon3D.AA.Control.Requested = AntiAliasingMode.AA_1X;
                    sRadeon3D.EQAA.Control.Requested = EQAA_CoverageSamples.Disable;
                    sRadeon3D.AA.Samples.Requested = 0;
                    sRadeon3D.AF.Control.Requested = AnisotropicMode.AF_OFF;
                    sRadeon3D.AF.Samples.Requested = 0;
                    sRadeon3D.VS_OGL.Control.Requested = VertexShaderOglMode.Off;
                    sRadeon3D.TL.Control.Requested = TessellationMode.Performance;
                    sRadeon3D.TB_OGL.Control.Requested = ToggleState.Off;
                    sRadeon3D.TAA_D3D.Control.Requested = AdaptiveAntiAliasingControlState.Off;
                    sRadeon3D.CAI.Control.Requested = AdaptiveAntiAliasingControlState.Advanced;
                    break;
                #endregion
                case MainControlMode.Standard_Image_Quality:
                    #region Standard_Image_Quality
                    sRadeon3D.AA.Control.Requested = AntiAliasingMode.AA_1X;
                    sRadeon3D.EQAA.Control.Requested = EQAA_CoverageSamples.Disable;
                    sRadeon3D.AA.Samples.Requested = 0;
                    sRadeon3D.AF.Control.Requested = AnisotropicMode.AF_OFF;
                    sRadeon3D.AF.Samples.Requested = 0;
                    sRadeon3D.VS_OGL.Control.Requested = VertexShaderOglMode.Off;
                    sRadeon3D.TL.Control.Requested = TessellationMode.High;
                    sRadeon3D.TB_OGL.Control.Requested = ToggleState.Off;
                    sRadeon3D.TAA_D3D.Control.Requested = AdaptiveAntiAliasingControlState.Off;
                    sRadeon3D.CAI.Control.Requested = AdaptiveAntiAliasingControlState.Advanced;
                    break;
                #endregion
                // Same as the Standard presets except that the OpenGL vertex shader goes On,
                // tessellation goes Balanced and CAI goes to QD instead of Advanced.
                case MainControlMode.Custom:
                    #region Custom, set to QD
                    sRadeon3D.AA.Control.Requested = AntiAliasingMode.AA_1X;
                    sRadeon3D.EQAA.Control.Requested = EQAA_CoverageSamples.Disable;
                    sRadeon3D.AA.Samples.Requested = 0;
                    sRadeon3D.AF.Control.Requested = AnisotropicMode.AF_OFF;
                    sRadeon3D.AF.Samples.Requested = 0;
                    sRadeon3D.VS_OGL.Control.Requested = VertexShaderOglMode.On;
                    sRadeon3D.TL.Control.Requested = TessellationMode.Balanced;
                    sRadeon3D.TB_OGL.Control.Requested = ToggleState.Off;
                    sRadeon3D.TAA_D3D.Control.Requested = AdaptiveAntiAliasingControlState.Off;
                    sRadeon3D.CAI.Control.Requested = AdaptiveAntiAliasingControlState.QD;
                    break;
                #endregion
                case MainControlMode.High_Performance:
                    #region High_Performance
                    // AA control and sample count move together: AA_2X with 2 samples here. AF
                    // samples are set to 8 while AF control stays AF_OFF.
                    sRadeon3D.AA.Control.Requested = AntiAliasingMode.AA_2X;
                    sRadeon3D.EQAA.Control.Requested = EQAA_CoverageSamples.Disable;
                    sRadeon3D.AA.Samples.Requested = 2;
                    sRadeon3D.AF.Control.Requested = AnisotropicMode.AF_OFF;
                    sRadeon3D.AF.Samples.Requested = 8;
                    sRadeon3D.VS_OGL.Control.Requested = VertexShaderOglMode.On;
                    sRadeon3D.TL.Control.Requested = TessellationMode.Balanced;
                    sRadeon3D.TB_OGL.Control.Requested = ToggleState.Off;
                    sRadeon3D.TAA_D3D.Control.Requested = AdaptiveAntiAliasingControlState.Off;
                    sRadeon3D.CAI.Control.Requested = AdaptiveAntiAliasingControlState.QD;
                    break;
                #endregion
                case MainControlMode.Blazing_Performance:
                    #region Blazing_Performance
                    // Blazing_Performance keeps AA_2X control but asks for 4 samples and 16 AF
                    // samples, doubling both counts of High_Performance.
                    sRadeon3D.AA.Control.Requested = AntiAliasingMode.AA_2X;
                    sRadeon3D.EQAA.Control.Requested = EQAA_CoverageSamples.Disable;
                    sRadeon3D.AA.Samples.Requested = 4;
                    sRadeon3D.AF.Control.Requested = AnisotropicMode.AF_OFF;
                    sRadeon3D.AF.Samples.Requested = 16;
                    sRadeon3D.VS_OGL.Control.Requested = VertexShaderOglMode.On;
                    sRadeon3D.TL.Control.Requested = TessellationMode.Balanced;
                    sRadeon3D.TB_OGL.Control.Requested = ToggleState.Off;
                    sRadeon3D.TAA_D3D.Control.Requested = AdaptiveAntiAliasingControlState.Off;
                    sRadeon3D.CAI.Control.Requested = AdaptiveAntiAliasingControlState.QD;
                    break;
                #endregion
                default:
                    break;
            }
            #endregion
        }

        /// <summary>
        /// Returns the result of SetProperties with TypeSettings.Temporary. When that fails, no
        /// mode switch is requested and nothing is reloaded.
        /// </summary>
        private bool ApplySettings()
        {
            bool NeedsPrimaryAdapterSwitch = false;
            if (SetProperties(TypeSettings.Temporary, out NeedsPrimaryAdapterSwitch))
            {
                // A primary adapter switch reported by SetProperties is deferred through
                // RequestModeSwitchLater only when isLonghornOS is false. Otherwise the flag is
                // ignored.
                if (!isLonghornOS)
                {
                    if (NeedsPrimaryAdapterSwitch)
                        graphicsAdapter.RequestModeSwitchLater();
                }
                // Reloads from the driver so that cached state reflects what was actually
                // accepted.
                RefreshSettings();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Loads current state into adapterSettings and parses it. Parse runs without any driver
        /// query when NullDriver is set, and DoCancel runs on every path.
        /// </summary>
        private void RefreshSettings()
        {
            if (!NullDriver)
            {
                // Both MVPU flags start false, so any failed or skipped query leaves them reported
                // as unsupported and disabled.
                isMVPUSupported = false;
                isMVPUEnabled = false;

                if (quadVpuSettings != null)
                {
                    DEMGFX0601::QuadVPUInfoStruct info = new DEMGFX0601::QuadVPUInfoStruct();

                    int ret = quadVpuSettings.GetQuadVPUInfo(Adapter.SAdapter.Index, Adapter.SAdapter.UDID, out info);
                    // The quad query is tried first. The multi-VPU query is used only when the
                    // quad call returns nonzero, and never when quadVpuSettings is null.
                    if (ret == 0)
                    {
                        isMVPUSupported = info.Supported;
                        isMVPUEnabled = info.CurrentState;
                    }
                    else if (multiVpuSettings != null)
                    {
                        DEMGFX0601::MultiVPUInfoStruct infom = new DEMGFX0601::MultiVPUInfoStruct();

                        ret = multiVpuSettings.GetMultiVPUInfo(Adapter.SAdapter.Index, out infom);

                        if (ret == 0)
                        {
                            isMVPUSupported = infom.Supported;
                            isMVPUEnabled = infom.CurrentStatus;
                        }
                    }
                }
                
                // Zero from either Get call means success. The -1 start value is always replaced,
                // because one of the two branches always runs.
                int ReturnValue = -1;
                if (driverSettings1010 != null)
                {
                    // The 1010 interface is preferred when present and also takes
                    // busDeviceFunction. Otherwise the 0601 interface is called with only the
                    // adapter index.
                    ReturnValue = driverSettings1010.Get(Adapter.SAdapter.Index, busDeviceFunction, adapterSettings);
                }
                else
                {
                    ReturnValue = driverSettings0601.Get(Adapter.SAdapter.Index, adapterSettings);
                }

                // On a nonzero result adapterSettings is not parsed and only an error is logged,
                // so parsed values from the previous read stay in place.
                if (ReturnValue == 0)
                {
                    Parse();
                }
                else
                {
                    LogMessages.LogError("iDEM_ds interface call failed");
                }

            }
            else
                Parse();
            DoCancel();
        }

        private void SetAvailability()
        {
            // Copies the cached name and availability fields into sRadeon3D, so these values are
            // only as current as those fields.
            sRadeon3D.SmoothVision_Name = svName;
            sRadeon3D.isAPISpecificSupported = isAPISpecificSupported;
            sRadeon3D.isOGLSpecificSupported = isOGLSpecificSupported;
            sRadeon3D.isNoPreviewSupported = isNoPreviewSupported;
        }

        /// <summary>
        /// Needs only driver support. Unlike the API-specific and OpenGL-specific checks, no
        /// privilege is checked.
        /// </summary>
        private bool GetNoPreviewAvailability()
        {
            bool NoPreviewAvailable = GetSupported(NoPreview_Name);
            return NoPreviewAvailable;
        }

        /// <summary>
        /// The local named OGL_SpecificAvailable holds the APISpecific result here. It becomes true
        /// only when the feature is supported and its privilege is exactly ReadWrite.
        /// </summary>
        private bool GetAPISpecificAvailability()
        {
            bool OGL_SpecificAvailable = GetSupported(APISpecific_Name);
            if (OGL_SpecificAvailable)
            {
                // Privilege is asked only after support is confirmed, so an unsupported feature
                // never triggers the Accessible call.
                Privilege Accessible = IGraphicsAdapter.Accessible(AspectName_, APISpecific_Name);

                if (Accessible != Privilege.ReadWrite)
                {
                    OGL_SpecificAvailable = false;
                }
            }
            return OGL_SpecificAvailable;
        }
        private bool GetOGLSpecificAvailability()
        {
            // Same two-stage rule as above: unsupported gives false, and supported but with any
            // privilege other than ReadWrite also gives false.
            bool OGL_SpecificAvailable = GetSupported(OGL_Specific_Name);
            if (OGL_SpecificAvailable)
            {
                Privilege Accessible = IGraphicsAdapter.Accessible(AspectName_, OGL_Specific_Name);

                if (Accessible != Privilege.ReadWrite)
                {
                    OGL_SpecificAvailable = false;
                }
            }
            return OGL_SpecificAvailable;
        }

        /// <summary>
        /// Uses the global Available query unless PX dynamic mode is on and AdapterIndex_ is
        /// non-negative. For example, IsPXDynamicMode_ true with AdapterIndex_ -1 still takes the
        /// global path.
        /// </summary>
        private bool GetAvailability(string strFeature)
        {
            bool bSupported;
            if (IsPXDynamicMode_ == false || AdapterIndex_ < 0)
                bSupported = graphicsAdapter.Available(strFeature);
            else
            {
                // 2. under pxdynamic mode and adapter_index is set
                // Call new APIs. 
                bSupported = graphicsAdapter.Available(AdapterIndex_, strFeature);
            }
            return bSupported;
        }

        /// <summary>
        /// Same routing as GetAvailability, but calls Supported. The false start value is
        /// overwritten on both branches.
        /// </summary>
        private bool GetSupported(string strFeature)
        {
            bool bSupported = false;
            if (IsPXDynamicMode_ == false || AdapterIndex_ < 0)
                bSupported = graphicsAdapter.Supported(strFeature);
            else
            {
                // 2. under pxdynamic mode and adapter_index is set
                // Call new APIs. 
                bSupported = graphicsAdapter.Supported(AdapterIndex_, strFeature);
            }
            return bSupported;
        }

        /// <summary>
        /// This function use to find one adapter index from the given bdf
        /// </summary>
        private int GetOneAdapterIndexbasedOnBDF(DEMGFX0601::BDFDataStruct bdf)
        {
            // -1 is returned when no adapter matches or when anything in the loop throws. The
            // empty catch makes a failed lookup look the same as no match.
            int index = -1;
            try
            {
                // The first matching adapter wins, so if several adapters share a BDF the earlier
                // one in GetSAdapters order is returned.
                SAdapter[] sa = graphicsCaste.GetSAdapters();
                foreach (SAdapter sa1 in sa)
                {
                    // If an entry is not an SGraphicsAdapter, the as cast gives null. Reading BDF
                    // then throws, and the catch ends the search with -1.
                    SGraphicsAdapter adapter = sa1 as SGraphicsAdapter;
                    // The adapter's DeviceNo is compared against the struct's DriverNo field,
                    // together with the bus and function numbers.
                    if (adapter.BDF.BusNo == bdf.BusNo && adapter.BDF.DeviceNo == bdf.DriverNo && adapter.BDF.FunctionNo == bdf.FunctionNo)
                    {
                        index = adapter.Index;
                        break;
                    }
                }
            }
            catch { }
            return index;
        }

    }
}
