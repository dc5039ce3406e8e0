/*
 * Represents the integrated UMA frame buffer aspect: the constructor wraps the given property in a
 * single SUMA feature and keeps the selection count and value list, which the two getters return.
 */
using System;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.IntegratedUMAFrameBuffer.Graphics.Shared
{
    [Serializable]
    public sealed partial class SIntegratedUMAFrameBuffer : SAspect
    {
        public SIntegratedUMAFrameBuffer(IAspect iAspect, SProperty_Int UMAProperty, int numOfSelections, int[] UMAList)
            : base("IntegratedUMAFrameBuffer",iAspect)
        {
            UMAFeature = new SUMA(UMAProperty, numOfSelections, AspectName);
            // The feature array holds only this one feature.
            _SFeatures = new SFeature[]{ UMAFeature };
            this.numOfSelections = numOfSelections;
            this.UMAList = UMAList;
        }

        public int[] GetUMAList()
        {
            if (Services.Debugging)
            {
                Services.LogDebug("SIntegratedUMAFrameBuffer GetUMAList method called.");
            }

            // Returns the stored array reference itself, so changes a caller makes to it also show
            // through this object.
            return UMAList;
        }

        public int GetNumOfSelections()
        {
            return numOfSelections;
        }
    }
}
