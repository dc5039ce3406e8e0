/*
 * Exposes a shared SProperty_MODEINFO store as a feature named "Mode". SMODE creates one
 * SMODE_Control bound to the store and to the access, caste and adapter interfaces, and lists it
 * in _SProperties.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics.DisplaysManager.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    [Serializable]
    public sealed class SMODE_Control : SPropertySetting_MODEINFO
    {
        public SMODE_Control(SProperty_MODEINFO R, IAccess iAccessIn, IGraphicsCaste iGraphicsCasteIn, IGraphicsAdapter iGraphicsAdapterIn)
            : base(R, "Mode", iAccessIn, iGraphicsCasteIn, iGraphicsAdapterIn)
        {
        }
    }

    [Serializable]
    public sealed class SMODE : SFeature
    {
        public SMODE_Control Control;

        public SMODE(
            SProperty_MODEINFO MODEINFO_C,
            IAccess iAccessIn, 
            IGraphicsCaste iGraphicsCasteIn, 
            IGraphicsAdapter iGraphicsAdapterIn)
            : base("Mode")
        {
            Control = new SMODE_Control(MODEINFO_C, iAccessIn, iGraphicsCasteIn, iGraphicsAdapterIn);
            // The array holds one element, so code that enumerates this feature's properties sees
            // only the control.
            _SProperties = new SProperty[]
                {
                    Control
                };
        }
    }
}
