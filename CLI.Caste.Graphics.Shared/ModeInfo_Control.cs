#region Using directives

using System;

using VELVIVEX.CLI.Foundation;

#endregion

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    /// <summary>
    /// Controls the mode info
    /// </summary>
    [Serializable]
    public sealed class ModeInfo_Control : Writeable<ModeInfo, Value_ModeInfo>
    {
        /// <summary>
        /// My name
        /// </summary>
        public static readonly string MyName = "ModeInfo_Control";

        /// <summary>
        /// Graphics adapter
        /// </summary>
        private readonly IGraphicsAdapter IGA;

        /// <summary>
        /// Initializes the control.
        /// </summary>
        ///
        /// <param name="hasChanges">    hasChanges</param>
        /// <param name="hasUpdated">   True to has updated</param>
        /// <param name="currentValue"> [out] currentValue</param>
        /// <param name="defaultValue"> [out] defaultValue</param>
        /// <param name="iGA">          IGA</param>
        internal ModeInfo_Control(Tracking hasChanges, Tracking hasUpdated,
            out Secured<ModeInfo, Value_ModeInfo> currentValue, out Secured<ModeInfo, Value_ModeInfo> defaultValue,
            IGraphicsAdapter iGA) : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
            // Kept for UnApplied, which reads the active-display state each time it is called.
            this.IGA = iGA;
        }

        /// <summary>
        /// Initializes the control.
        /// </summary>
        ///
        /// <param name="cousin">       cousin</param>
        /// <param name="currentValue"> [out] currentValue</param>
        /// <param name="defaultValue"> [out] defaultValue</param>
        internal ModeInfo_Control(ModeInfo_Control cousin,
                                      out Secured<ModeInfo, Value_ModeInfo> currentValue,
                                      out Secured<ModeInfo, Value_ModeInfo> defaultValue) : base(cousin, out currentValue, out defaultValue)
        {
            // Shares the cousin's adapter so both read the same active-display state.
            this.IGA = cousin.IGA;
        }

        /// <summary>
        /// Initializes the control.
        /// </summary>
        ///
        /// <param name="old"> Control to copy</param>
        internal ModeInfo_Control(ModeInfo_Control old)
            : base(old)
        {
            // Unlike the map info copy, Requested and Client are left as the base copy sets them.
            this.IGA = old.IGA;
        }

        /// <summary>
        /// Validates the given mode info
        /// </summary>
        ///
        /// <param name="value"> Information describing the mode</param>
        ///
        /// <returns>
        /// True if it succeeds, false if it fails.
        /// </returns>
        protected override bool Validate(ModeInfo value)
        {
            // Same rule as Value_ModeInfo: only the listed colour depths and orientations are
            // accepted.
            return Value_ModeInfo.TryValidate(value);
        }

        /// <summary>
        /// Query if this object is un applied
        /// </summary>
        ///
        /// <returns>
        /// True if there are changes requested that are not applied yet. False otherwise.
        /// </returns>
        public override bool UnApplied()
        {
            // Always overwritten by one of the two branches below.
            bool returnValue = false;

            if ((this.IGA.GetSAdapter() as SGraphicsAdapter).DisplaysManagerInfo.Active.Control.Current)
            {
                // Active display: full comparison, positions included.
                returnValue = !this.Current.Equals(this.Requested, true);
            }
            else
            {
                // Inactive display: positions are not compared, so a position-only difference does
                // not count as unapplied.
                returnValue = !this.Current.Equals(this.Requested, false);
            }

            return returnValue;
        }

        /// <summary>
        /// Query if this object is at default
        /// </summary>
        ///
        /// <returns>
        /// True if it succeeds, false if it fails.
        /// </returns>
        public override bool AtDefault()
        {
            // Default comparison always includes positions, whatever the active-display state.
            return (this.Default.Equals(Requested, true));
        }
    }
}
