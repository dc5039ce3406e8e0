/*
 * Exposes an SProperty_ANGLES store as a rotation feature whose name the caller supplies.
 * SATIROTATION creates one SATIROTATION_Control over the store under the same feature name and
 * lists it as the feature's single property.
 */
using System;
using System.Windows.Forms;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    [Serializable]
    public sealed class SATIROTATION_Control : SPropertySetting_ANGLES
    {
        public SATIROTATION_Control(SProperty_ANGLES R, String featureName)
            : base(R, featureName)
        {
        }
    }


    [Serializable]
    public sealed class SATIROTATION : SFeature
    {
        public SATIROTATION_Control Control;

        public SATIROTATION(
            SProperty_ANGLES ATIROTATION_C, String featureName)
            : base(featureName)
        {
            Control = new SATIROTATION_Control(ATIROTATION_C, featureName);
            _SProperties = new SProperty[]
                {
                    Control
                };
        }
    }
}
