/*
 * Exposes an integer property as a setting named "Status". It also keeps a PowerPlay integer
 * setting built from the same property.
 */
using System;

using LOG = PRIRETIA.Logging;
using FDN = VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerPlay3.Graphics.Shared {
    [Serializable()]
    public sealed class SPropertySetting_Status : FDN.SPropertySetting_Int {
      /// <summary>
      /// The constructor creates this from the same SProperty_Int that it hands to the base class.
      /// </summary>
      public SPowerPlayPropertySetting_Int SliderPos;

        public SPropertySetting_Status(FDN.SProperty_Int SliderPos) : base(SliderPos, "Status") {
            this.SliderPos = new SPowerPlayPropertySetting_Int(SliderPos);
        }
    }
}
