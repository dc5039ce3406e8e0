using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Runtime
{
    /// <summary>
    /// Runtime object for the Radeon 3D Aspect. 
    /// This object is meant to realize all of the heavy lifting associated with the Radeon 3D Aspect at Runtime.
    /// </summary>
    /// <see cref="VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private.RT_GraphicsAspect"/>
    public sealed partial class RT_Radeon3D : RT_GraphicsAspect
    {
        /// <summary>
        /// Returns the shared object of the Radeon3D Aspect cast to an SRadeon3D object if it can cast, otherwise null
        /// </summary>
        /// <remarks>
        /// If the sAspect is null or cannot cast to SRadeon3D, null is returned and the error message is logged
        /// </remarks>
        /// <param name="mName">The name of the method using this function, logged only on an error</param>
        /// <returns>The sAspect case to SRadeon3D or null</returns>
        private SRadeon3D Check3D(string mName)
        {
            // Both failure paths log the caller's name and return null, so callers must check for
            // null.
            if (SAspect != null)
            {
                SRadeon3D radeon3D = SAspect as SRadeon3D;

                if (radeon3D != null)
                {
                    return radeon3D;
                }

                LogMessages.LogError("sAspect is not SRadeon3D in " + mName);
            }
            else
            {
                LogMessages.LogError("sAspect is null in " + mName);
            }

            return null;
        }

        /// <summary>
        /// Helps drive the update of the Mainline driver's AA settings
        /// </summary>
        /// <remarks>
        /// Translates the AA samples into the driver value and the corresponding multiVPU (Alternate Frame Rendering AFR override) setting and sends them to the driver
        /// </remarks>
        /// <returns>A boolean whether or not the settings are sent to the driver</returns>
        private bool UpdateMVPUState2Driver()
        {
            bool ret = false;
            int aaDriver = -1;
            int mvpuState = -1;

            // EQAA translation is used only while EQAA is visible with coverage samples Off; in
            // every other case the plain AA translation runs, and only if AA is visible.
            if (sRadeon3D.EQAA.VisibleToPRIRETIA && sRadeon3D.EQAA.Control.Current == EQAA_CoverageSamples.Off)
            {
                TranslateEQAAToDriver(sRadeon3D.AA.Samples.Current, ref aaDriver, ref mvpuState);
            }
            else if (sRadeon3D.AA.VisibleToPRIRETIA)
            {
                TranslateAAToDriver(sRadeon3D.AA.Samples.Current, ref aaDriver, ref mvpuState);
            }

            // mvpuState is still -1 when neither AA nor EQAA is visible, or when the translation
            // left it unset; then nothing is sent and false is returned.
            if (mvpuState != -1)
            {
                // The control value is passed as its enum's integer value.
                ret = SetAA((int)(sRadeon3D.AA.Control.Current), aaDriver, mvpuState);
            }

            return ret;
        }

        /// <summary>
        /// Sets the AA driver setting
        /// </summary>
        /// <param name="aaControl">The AA enumeration value - used for display purposes</param>
        /// <param name="aaDriver">The translated AA value to be sent to the driver</param>
        /// <param name="mvpuState">The Alternate Frame Rendering (AFR) override in the driver.</param>
        /// <returns>A boolean whether or not the settings are sent to the driver</returns>
        private bool SetAA(int aaControl, int aaDriver, int mvpuState)
        {
            bool result = false;

            // With NullDriver set nothing is written and false is returned.
            if (!NullDriver)
            {
                // The three entries are paired by index: control, samples, then the multi-VPU
                // override, all under the same UMD subkey.
                PropertySetting[] propertySetting = new PropertySetting[3];

                propertySetting[0].WriteRead.PropertyName = sRadeon3D.AA.Control.InstanceName;
                propertySetting[1].WriteRead.PropertyName = sRadeon3D.AA.Samples.InstanceName;
                propertySetting[2].WriteRead.PropertyName = sRadeon3D.AA.MultiVPU.InstanceName;

                propertySetting[0].WriteRead.PropertyValue = aaControl.ToString();
                propertySetting[1].WriteRead.PropertyValue = aaDriver.ToString();
                propertySetting[2].WriteRead.PropertyValue = mvpuState.ToString();

                propertySetting[0].WriteRead.SubKeyName = umdRegistryPath;
                propertySetting[1].WriteRead.SubKeyName = umdRegistryPath;
                propertySetting[2].WriteRead.SubKeyName = umdRegistryPath;

                AspectSetting[] aspectList = new AspectSetting[1];

                aspectList[0].Name = SRadeon3D.AspectName;
                aspectList[0].FeatureList = new FeatureSetting[1];
                aspectList[0].FeatureList[0] = new FeatureSetting(sRadeon3D.AA.InstanceName, propertySetting);

                // The 1010 settings interface is preferred because it also takes the
                // bus/device/function; the 0601 one addresses the adapter by index alone.
                if (driverSettings1010 != null)
                {
                    // Set returning 0 counts as success; any other value is reported as false.
                    result = (driverSettings1010.Set(Adapter.SAdapter.Index, busDeviceFunction, aspectList) == 0);
                }
                else if (driverSettings0601 != null)
                {
                    result = (driverSettings0601.Set(Adapter.SAdapter.Index, aspectList) == 0);
                }
                else
                {
                    LogMessages.LogError("Both iDEM_ds and iDEM_ds_1010 are null");
                    result = false;
                }
            }

            return result;
        }
    }
}
