/*
 * Restricts an integer UMA property setting to the index range fixed when the setting is
 * constructed.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.IntegratedUMAFrameBuffer.Graphics.Shared
{
    [Serializable]
    public partial class SPropertySetting_UMA : SPropertySetting_Int
    {
        protected SPropertySetting_UMA(SProperty_Int UMAProperty, int numOfSelections, String name)
            : base(UMAProperty,name)
        {
            this.numOfSelections = numOfSelections;
            this.UMAProperty = UMAProperty;
        }

        protected override bool Validate(int Source)
        {
            bool rtnValue = false;

            // Valid values are zero-based indices: with numOfSelections 3, values 0 to 2 pass and
            // -1 or 3 fail; a count of zero or less rejects every value.
            if ( (Source >= 0) && (Source < numOfSelections) )
            {
                rtnValue = true;
            }

            return rtnValue;
        }
    }
}
