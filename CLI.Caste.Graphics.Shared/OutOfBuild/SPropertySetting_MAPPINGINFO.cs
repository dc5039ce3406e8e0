/*
 * Exposes a shared SProperty_MAPPINGINFO store as a feature named "Mapping". SMAPPING builds one
 * SMAPPING_Control over the store and registers it as the feature's single property. It also keeps
 * the store itself in mapping_T, so other code can write into it directly.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics.DisplaysManager.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    [Serializable]
    public sealed class SMAPPING_Control : SPropertySetting_MAPPINGINFO
    {
        public SMAPPING_Control(SProperty_MAPPINGINFO R, IAccess iAccessIn, IGraphicsCaste iGraphicsCasteIn, IGraphicsAdapter iGraphicsAdapterIn)
            : base(R, "Mapping", iAccessIn, iGraphicsCasteIn, iGraphicsAdapterIn)
        {
        }
    }

    [Serializable]
    public sealed class SMAPPING : SFeature
    {
        /// <summary>
        /// The same store that Control wraps. Cousin propagation in SProperty_MAPPINGINFO calls its
        /// DoSet directly rather than going through the V setter.
        /// </summary>
        public SProperty_MAPPINGINFO mapping_T;
        public SMAPPING_Control Control;

        public SMAPPING(
            SProperty_MAPPINGINFO MAPPINGINFO_C, IAccess iAccessIn, IGraphicsCaste iGraphicsCasteIn, IGraphicsAdapter iGraphicsAdapterIn)
            : base("Mapping")
        {
            Control = new SMAPPING_Control(MAPPINGINFO_C, iAccessIn, iGraphicsCasteIn, iGraphicsAdapterIn);
            _SProperties = new SProperty[]
                {
                    Control
                };
            mapping_T = MAPPINGINFO_C;
        }
    }
}
