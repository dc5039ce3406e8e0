#region Using directives


using System;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG;

#endregion


namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    /// <summary>
    /// Map info feature.
    /// </summary>
    [Serializable]
    public sealed class MapInfo_Feature : Feature
    {
        /// <summary>
        /// My name
        /// </summary>
        public static readonly string MyName = "MapInfo";

        /// <summary>
        /// Control for controlling
        /// </summary>
        public readonly MapInfo_Control Control;

        /// <summary>
        /// Initializes the feature
        /// </summary>
        ///
        /// <param name="hasChanges">    hasChanges</param>
        /// <param name="hasUpdated">   True to has updated</param>
        /// <param name="usability">    [out] usability</param>
        /// <param name="currentValue"> [out] currentValue</param>
        /// <param name="defaultValue"> [out] defaultValue</param>
        /// <param name="iGA">          IGA</param>
        internal MapInfo_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability,
            out Secured<MapInfo, Value_MapInfo> currentValue, out Secured<MapInfo, Value_MapInfo> defaultValue, IGraphicsAdapter iGA) :
            base(MyName, hasChanges, hasUpdated, out usability)
        {
            // The control receives the same Tracking objects as the feature, so changes made
            // through the control are recorded in the feature's tracking.
            Control = new MapInfo_Control(hasChanges, hasUpdated,
                out currentValue, out defaultValue, iGA);

            // The feature exposes exactly one writeable, this control; anything iterating
            // Writeables sees only the map info.
            Writeables = new IWriteable[]
                {
                        Control
                };
            // Marks the map info as part of a profile, so it is expected to be saved and restored
            // with profile settings.
            this.ProfileControlling = ProfileControllingOptions.IsAProfileControlling;
        }

        /// <summary>
        /// Initializes the feature
        /// </summary>
        ///
        ///
        /// <param name="cousin">       cousin</param>
        /// <param name="usability">    [out] usability</param>
        /// <param name="currentValue"> [out] currentValue</param>
        /// <param name="defaultValue"> [out] defaultValue</param>
        internal MapInfo_Feature(MapInfo_Feature cousin, out Secured<Usability, Value_Usability> usability,
            out Secured<MapInfo, Value_MapInfo> currentValue, out Secured<MapInfo, Value_MapInfo> defaultValue)
            : base(cousin, out usability)
        {
            // The cousin's control supplies the shared state; the out parameters hand the current
            // and default holders back to the caller.
            Control = new MapInfo_Control(cousin.Control, out currentValue, out defaultValue);

            // Rebuilt here because the array must point at this feature's new control, not the
            // cousin's.
            Writeables = new IWriteable[]
                {
                        Control
                };
            // Set in every constructor so all three construction paths give the same profile
            // behaviour.
            this.ProfileControlling = ProfileControllingOptions.IsAProfileControlling;
        }

        /// <summary>
        /// Initializes the feature
        /// </summary>
        ///
        /// <param name="old">   Core</param>
        internal MapInfo_Feature(MapInfo_Feature old)
            : base(old)
        {
            // A fresh control copy, so later edits to this feature's control do not reach
            // old.Control through the same object.
            this.Control = new MapInfo_Control(old.Control);

            // Must list the new control; reusing old's array would expose the old control.
            Writeables = new IWriteable[]
                {
                        Control
                };
            this.ProfileControlling = ProfileControllingOptions.IsAProfileControlling;
        }
    }
}
