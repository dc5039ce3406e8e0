// Stand-in for the colour settings of ATIDEMOS.DLL (IDEMDisplaysColourSettings_0601): the adapter's desktop gamma
// ramp, the ramp full-screen 3D applications get, and its black and white level, kept in SimulatedDevice.Device.Settings
// ("DEM.Gamma", "DEM.Gamma3D", "DEM.BlackAndWhiteLevel") and read back.
using SimulatedDevice;
using VELVIVEX.DEM.Graphics;

namespace VELVIVEX.DEM.OS
{
    public sealed partial class ATIDEMOS : IDEMDisplaysColourSettings_0601
    {
        /// <summary>The ramp's flag that sends it to full-screen 3D applications rather than to the desktop.</summary>
        const uint FullScreen3DRamp = 0x1;

        static ControllerGamma16Data IdentityRamp()
        {
            ControllerGamma16Data gamma = new ControllerGamma16Data();
            gamma.TriGamma16 = new RGBTRPL16[256];
            for (int i = 0; i < gamma.TriGamma16.Length; i++)
            {
                gamma.TriGamma16[i].RgbtRed = gamma.TriGamma16[i].RgbtGreen = gamma.TriGamma16[i].RgbtBlue = (ushort)(i * 257);
            }
            return gamma;
        }

        public int GetGamma(int adapterIndex, ref ControllerGamma16Data gamma)
        {
            if (!IsAdapter(adapterIndex))
            {
                return BadParameter;
            }
            ControllerGamma16Data kept = Load(Device.Settings, "Gamma", IdentityRamp());
            gamma.UlFlags = kept.UlFlags;
            gamma.TriGamma16 = (RGBTRPL16[])kept.TriGamma16.Clone();
            return Ok;
        }

        /// <summary>
        /// A ramp flagged for broadcast is the one full-screen 3D applications get; the desktop keeps its own.
        /// </summary>
        public int SetGamma(int adapterIndex, ControllerGamma16Data gamma)
        {
            if (!IsAdapter(adapterIndex))
            {
                return BadParameter;
            }
            if (gamma.TriGamma16 == null || gamma.TriGamma16.Length != 256)
            {
                return BadParameter;
            }
            gamma.TriGamma16 = (RGBTRPL16[])gamma.TriGamma16.Clone();
            Keep(Device.Settings, (gamma.UlFlags & FullScreen3DRamp) != 0 ? "Gamma3D" : "Gamma", gamma);
            return Ok;
        }

        public int GetBlackAndWhiteLevelSupport(int adapterIndex, ref bool supported)
        {
            if (!IsAdapter(adapterIndex))
            {
                return BadParameter;
            }
            supported = true;
            return Ok;
        }

        public int GetBlackAndWhiteLevel(int adapterIndex, ref int level)
        {
            if (!IsAdapter(adapterIndex))
            {
                return BadParameter;
            }
            level = Load(Device.Settings, "BlackAndWhiteLevel", 0);
            return Ok;
        }

        public int SetBlackAndWhiteLevel(int adapterIndex, int level)
        {
            if (!IsAdapter(adapterIndex))
            {
                return BadParameter;
            }
            Keep(Device.Settings, "BlackAndWhiteLevel", level);
            return Ok;
        }
    }
}
