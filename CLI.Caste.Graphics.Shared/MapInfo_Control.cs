#region Using directives

using System;

using VELVIVEX.CLI.Foundation;

#endregion

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    /// <summary>
    /// Controls the map info
    /// </summary>
    [Serializable]
    public sealed class MapInfo_Control : Writeable<MapInfo, Value_MapInfo>
    {
        /// <summary>
        /// My name
        /// </summary>
        public static readonly string MyName = "MapInfo_Control";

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
        internal MapInfo_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<MapInfo, Value_MapInfo> currentValue, out Secured<MapInfo, Value_MapInfo> defaultValue, IGraphicsAdapter iGA) : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
            // The adapter is kept so UnApplied can read the active-display state at query time
            // rather than at construction.
            this.IGA = iGA;
        }

        /// <summary>
        /// Initializes the control.
        /// </summary>
        ///
        /// <param name="cousin">       cousin</param>
        /// <param name="currentValue"> [out] currentValue</param>
        /// <param name="defaultValue"> [out] defaultValue</param>
        internal MapInfo_Control(MapInfo_Control cousin,
                                      out Secured<MapInfo, Value_MapInfo> currentValue, out Secured<MapInfo, Value_MapInfo> defaultValue) :
                                      base(cousin, out currentValue, out defaultValue)
        {
            // Shares the cousin's adapter, so both controls read the same active-display state.
            this.IGA = cousin.IGA;
        }

        /// <summary>
        /// Initializes the control.
        /// </summary>
        ///
        /// <param name="old"> Control to copy</param>
        internal MapInfo_Control(MapInfo_Control old)
            : base(old)
        {
            // The copy keeps the same adapter reference as the control it copies.
            this.IGA = old.IGA;

            // An initialized MapInfo is assigned first so Requested and Client hold a valid value
            // even if the following assignment from old is rejected by validation.
            MapInfo clearInfo = new MapInfo();
            clearInfo.Initialize();

            this.Requested = clearInfo;
            // Assigned after the cleared value; if old.Requested fails validation, Requested stays
            // at the cleared value instead of an uninitialized one.
            this.Requested = old.Requested;
            this.Client = clearInfo;
            // Same order as for Requested: cleared value first, then the copied one.
            this.Client = old.Client;
        }

        /// <summary>
        /// Validates the given value
        /// </summary>
        ///
        /// <param name="value">    Value to validate</param>
        ///
        /// <returns>
        /// True if it succeeds, false if it fails.
        /// </returns>
        protected override bool Validate(MapInfo value)
        {
            // Delegates to the value type so the control and the value wrapper always apply the
            // same rule.
            return Value_MapInfo.TryValidate(value);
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
            // Stays false while the active-display flag is off, so an inactive display never
            // reports pending map changes.
            bool returnValue = false;

            // The cast result is dereferenced directly; an adapter whose GetSAdapter returns
            // something other than SGraphicsAdapter throws here.
            if ((this.IGA.GetSAdapter() as SGraphicsAdapter).DisplaysManagerInfo.Active.Control.Current)
            {
                // The second argument true asks for the full comparison, including whatever that
                // flag enables in MapInfo.Equals.
                returnValue = !this.Current.Equals(this.Requested, true);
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
            // Uses the same full comparison as UnApplied, so the default check and the pending
            // check agree.
            return (this.Default.Equals(Requested, true));
        }
    }
}
