using System;
using VELVIVEX.CLI.Foundation.A4;

namespace VELVIVEX.CLI.Component.StartNow
{
    /// <summary>
    /// The sole purpose of this class is to keep the CLI substitutable when the A4
    /// is absent.
    /// This class mimics only the methods of the underlying instrument driver that the A4 interface exposes publicly.
    /// 
    /// This class is created when there is no A4, in place of a proper IAS4.Instrument, i.e. the A4 driver.
    /// </summary>
    public sealed class A4NullDriverEngine : IAS4
    {
        /// <summary>
        /// Stored only in this instance and never sent anywhere; a new instance starts with both
        /// switches off and preset 0.
        /// </summary>
        private Boolean AS4Enabled_ = false;
        private Boolean DynamicHAEnabled_ = false;
        private Int32 AS4Preset_ = 0;

        internal A4NullDriverEngine()
        {
        }

        public Boolean AS4Enabled
        {
            get { return AS4Enabled_; }
            set { AS4Enabled_ = value; }
        }

        public Boolean DynamicHAEnabled
        {
            get { return DynamicHAEnabled_; }
            set { DynamicHAEnabled_ = value; }
        }

        /// <summary>
        /// Any Int32 is accepted and read back unchanged, including negative values, since nothing
        /// range-checks the preset here.
        /// </summary>
        public Int32 AS4Preset
        {
            get { return AS4Preset_; }
            set { AS4Preset_ = value; }
        }
    }
}
