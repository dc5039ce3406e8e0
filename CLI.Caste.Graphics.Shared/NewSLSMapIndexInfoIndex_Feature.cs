#region Using directives


using System;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG;

#endregion


namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    /// <summary>
    /// New SLS map index info feature.
    /// </summary>
    [Serializable]
    public sealed class NewSLSMapIndexInfoIndex_Feature : Feature
    {
        /// <summary>
        /// My name
        /// </summary>
        public static readonly string MyName = "NewSLSMapIndexInfoIndex";

        /// <summary>
        /// Control for controlling
        /// </summary>
        public readonly NewSLSMapIndexInfo_Property Control;

        /// <summary>
        /// Initializes the feature
        /// </summary>
        ///
        /// <param name="hasUpdated">   True to has updated</param>
        /// <param name="usability">    [out] usability</param>
        /// <param name="currentValue"> [out] currentValue</param>
        internal NewSLSMapIndexInfoIndex_Feature(Tracking hasUpdated,
            out Secured<Usability, Value_Usability> usability,
            out Secured<NewSLSMapIndexInfo, Value_NewSLSMapIndexInfo> currentValue)
            : base(MyName, hasUpdated, out usability)
        {
            // The property shares the feature's update tracking; there is no change tracking
            // because the value cannot be written.
            Control = new NewSLSMapIndexInfo_Property(hasUpdated,
                out currentValue);

            // Listed as an immutable rather than a writeable, so this feature offers nothing to
            // set.
            Immutables = new IImmutable[]
                {
                        Control
                };
            // Still marked profile-controlled although it holds only a read-only value.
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
        internal NewSLSMapIndexInfoIndex_Feature(NewSLSMapIndexInfoIndex_Feature cousin,
            out Secured<Usability, Value_Usability> usability,
            out Secured<NewSLSMapIndexInfo, Value_NewSLSMapIndexInfo> currentValue)
            : base(cousin, out usability)
        {
            // Built from the cousin's property; currentValue returns the shared current holder to
            // the caller.
            Control = new NewSLSMapIndexInfo_Property(cousin.Control, out currentValue);

            // Rebuilt to point at this feature's new property.
            Immutables = new IImmutable[]
                {
                        Control
                };
            // Same profile setting as the other constructors.
            this.ProfileControlling = ProfileControllingOptions.IsAProfileControlling;
        }

        /// <summary>
        /// Initializes the feature
        /// </summary>
        ///
        /// <param name="old">   Core</param>
        internal NewSLSMapIndexInfoIndex_Feature(NewSLSMapIndexInfoIndex_Feature old)
            : base(old)
        {
            // A separate property copy, so this feature does not share the property object with
            // old.
            this.Control = new NewSLSMapIndexInfo_Property(old.Control);

            // Must reference the new property, not old's.
            Immutables = new IImmutable[]
                {
                        Control
                };
            // Same profile setting on every construction path.
            this.ProfileControlling = ProfileControllingOptions.IsAProfileControlling;
        }
    }
}
