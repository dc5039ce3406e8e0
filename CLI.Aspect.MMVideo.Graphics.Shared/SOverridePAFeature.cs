using System;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;


namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    /// <summary>
    /// This is the Feature that MultiMonitorPage (a.k.a. "MM Panel") will ask
    /// a card for if the card supports overriding PowerAware behaviors for video playback.
    /// </summary>
    [Serializable]
    public sealed class SOverridePAFeature : Feature
    {
        /// <summary>
        /// Passed to the base as the feature name and also used as the property's path, so this
        /// single property goes by the bare name instead of a "Name_Suffix" path like the other
        /// features' members.
        /// </summary>
        private const string FeatureName = "OverridePA";

        /// <summary>
        /// Power Aware override feature for video playback
        /// </summary>
        public readonly BooleanWriteableProperty videoPlayback;

        /// <summary>
        /// normal ctor for SOverridePAFeature
        /// </summary>
        public SOverridePAFeature(out Secured<bool, Value_bool> videoPlaybackCurrent,
                                  out Secured<bool, Value_bool> videoPlaybackDefault,
                                  out Secured<Usability, Value_Usability> usability,
                                  Tracking hasChanges, Tracking hasUpdated)
            : base(FeatureName, hasChanges, hasUpdated, out usability)
        {
            // The out parameters give the caller the current and default value holders so it can
            // fill in what the card reports; the property keeps the same holders.
            this.videoPlayback = new BooleanWriteableProperty(hasChanges, hasUpdated,
                                                              out videoPlaybackCurrent, out videoPlaybackDefault,
                                                              SOverridePAFeature.FeatureName);
            // Writeables is the set the base treats as adjustable; a property left out of this
            // array is not part of it.
            this.Writeables = new IWriteable[]
                {
                    this.videoPlayback
                };

        }

        /// <summary>
        /// copy ctor using a new neighbor object for tweaking
        /// </summary>
        public SOverridePAFeature(out Secured<bool, Value_bool> videoPlaybackCurrent,
                                  out Secured<bool, Value_bool> videoPlaybackDefault,
                                  out Secured<Usability, Value_Usability> usability,
                                  SOverridePAFeature cousin)
            : base(cousin, out usability)
        {
            // Copies from the cousin but hands out fresh current and default holders, so the
            // caller can tweak this copy through its own handles.
            this.videoPlayback = new BooleanWriteableProperty(cousin.videoPlayback, out videoPlaybackCurrent, out videoPlaybackDefault);
            this.Writeables = new IWriteable[]
                {
                    this.videoPlayback,

                };
        }

        /// <summary>
        /// oh yeah ye old fashioned copy ctor
        /// </summary>
        public SOverridePAFeature(SOverridePAFeature old)
            : base(old)
        {
            // Plain copy that hands out no holders, so its values change only through the property
            // itself.
            this.videoPlayback = new BooleanWriteableProperty(old.videoPlayback);
            this.Writeables = new IWriteable[]
                {
                    this.videoPlayback,

                };
        }
    }
}
