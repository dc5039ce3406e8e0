/*
 * Describes one display as a feature with eight read-only properties: name, type, adapter index,
 * refresh rate, signal type, sync state, free connector and participation verdict. The first
 * constructor creates the properties from scratch and passes a writer for each one back through
 * out parameters, so the code that builds the feature can fill in the values later. The second
 * builds from a cousin feature and also hands back writers. The third copies an existing instance
 * and hands back no writers. Every constructor lists the same properties in Immutables and turns
 * profile control off.
 */
using System;

using VELVIVEX.CLI.Foundation;

using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Shared
{
    [Serializable]
    public sealed class DisplayInfoFeature : Feature
    {
        /// <summary>
        /// Name strings exist for seven of the eight properties; SignalType has none because its
        /// property is built without a name argument.
        /// </summary>
        public static readonly string PropertyName_FriendlyName = "FriendlyName";
        public static readonly string PropertyName_DisplayType = "DisplayType";
        public static readonly string PropertyName_DisplayIndexADL = "DisplayIndexADL";
        public static readonly string PropertyName_RefreshRate = "RefreshRate";
        public static readonly string PropertyName_IsSynced = "IsSynced";
        public static readonly string PropertyName_AvailableGLSConnector = "AvailableGLSConnector";
        public static readonly string PropertyName_CanBeGLSParticipant = "CanBeGLSParticipant";

        public readonly StringImmutableProperty FriendlyName;
        public readonly IntegerImmutableProperty DisplayType;
        public readonly IntegerImmutableProperty DisplayIndexADL;
        public readonly IntegerImmutableProperty RefreshRate;
        public readonly SignalTypeProperty SignalType;
        public readonly BooleanImmutableProperty IsSynced;
        public readonly IntegerImmutableProperty AvailableGLSConnector;
        public readonly CanParticipateProperty CanBeGLSParticipant;

        /// <summary>
        /// Fresh-build constructor: each out parameter receives the writer for the property of the
        /// same name, and the same hasUpdated tracking object goes to the base and to all eight
        /// properties.
        /// </summary>
        internal DisplayInfoFeature (Tracking hasUpdated, out Secured<Usability, Value_Usability> usability,
            out Secured<string, Value_string> crtFriendlyName, out Secured<int, Value_int> crtDisplayType, out Secured<int, Value_int> crtDisplayIndex, out Secured<int, Value_int> crtRefreshRate,
            out Secured<SignalType, Value_SignalType> crtSignalType, out Secured<bool, Value_bool> crtIsSynced, out Secured<int, Value_int> crtAvailableGLSConnector, out Secured<CanParticipate, Value_CanParticipate> crtCanBeGLSParticipant,
            string myName, string groupName, string persistenceName)
                : base(myName, groupName, hasUpdated, out usability)
        {
            this.FriendlyName = new StringImmutableProperty(hasUpdated, out crtFriendlyName, PropertyName_FriendlyName);
            this.DisplayType = new IntegerImmutableProperty(hasUpdated, out crtDisplayType, PropertyName_DisplayType);
            this.DisplayIndexADL = new IntegerImmutableProperty(hasUpdated, out crtDisplayIndex, PropertyName_DisplayIndexADL);
            this.RefreshRate = new IntegerImmutableProperty(hasUpdated, out crtRefreshRate, PropertyName_RefreshRate);
            this.SignalType = new SignalTypeProperty(hasUpdated, out crtSignalType);
            this.IsSynced = new BooleanImmutableProperty(hasUpdated, out crtIsSynced, PropertyName_IsSynced);
            this.AvailableGLSConnector = new IntegerImmutableProperty(hasUpdated, out crtAvailableGLSConnector, PropertyName_AvailableGLSConnector);
            this.CanBeGLSParticipant = new CanParticipateProperty(hasUpdated, out crtCanBeGLSParticipant, PropertyName_CanBeGLSParticipant);

            // Only these three properties get a starting value here, -1, written through their
            // writers; FriendlyName, RefreshRate and the rest keep whatever value their property
            // constructors give them.
            crtDisplayType.SetValue(-1);
            crtDisplayIndex.SetValue(-1);
            crtAvailableGLSConnector.SetValue(-1);

            // The same eight properties appear in the same order in all three constructors, so a
            // new property has to be added to each array and each constructor.
            this.Immutables = new IImmutable[] { this.FriendlyName, this.DisplayType, this.DisplayIndexADL, this.RefreshRate,
                this.SignalType, this.IsSynced, this.AvailableGLSConnector, this.CanBeGLSParticipant };

            // Profile control is None in every constructor here, unlike GLParticipantTypeFeature,
            // which sets both profile flags.
            this.ProfileControlling_ = ProfileControllingOptions.None;
        }

        /// <summary>
        /// Cousin constructor: each property is built from the matching property of cousin and gets
        /// a new writer through the out parameters; unlike the first constructor, it writes no -1
        /// starting values.
        /// </summary>
        internal DisplayInfoFeature(DisplayInfoFeature cousin, out Secured<Usability, Value_Usability> usability,
            out Secured<string, Value_string> crtFriendlyName, out Secured<int, Value_int> crtDisplayType, out Secured<int, Value_int> crtDisplayIndex, out Secured<int, Value_int> crtRefreshRate,
            out Secured<SignalType, Value_SignalType> crtSignalType, out Secured<bool, Value_bool> crtIsSynced, out Secured<int, Value_int> crtAvailableGLSConnector, out Secured<CanParticipate, Value_CanParticipate> crtCanBeGLSParticipant)
                : base(cousin, out usability)
        {
            this.FriendlyName = new StringImmutableProperty(cousin.FriendlyName, out crtFriendlyName);
            this.DisplayType = new IntegerImmutableProperty(cousin.DisplayType, out crtDisplayType);
            this.DisplayIndexADL = new IntegerImmutableProperty(cousin.DisplayIndexADL, out crtDisplayIndex);
            this.RefreshRate = new IntegerImmutableProperty(cousin.RefreshRate, out crtRefreshRate);
            this.SignalType = new SignalTypeProperty(cousin.SignalType, out crtSignalType);
            this.IsSynced = new BooleanImmutableProperty(cousin.IsSynced, out crtIsSynced);
            this.AvailableGLSConnector = new IntegerImmutableProperty(cousin.AvailableGLSConnector, out crtAvailableGLSConnector);
            this.CanBeGLSParticipant = new CanParticipateProperty(cousin.CanBeGLSParticipant, out crtCanBeGLSParticipant);

            this.Immutables = new IImmutable[] { this.FriendlyName, this.DisplayType, this.DisplayIndexADL, this.RefreshRate,
                this.SignalType, this.IsSynced, this.AvailableGLSConnector, this.CanBeGLSParticipant };

            this.ProfileControlling_ = ProfileControllingOptions.None;
        }

        /// <summary>
        /// Copy constructor: builds each property from the one in old and hands out no writers.
        /// </summary>
        internal DisplayInfoFeature(DisplayInfoFeature old)
                : base(old)
        {
            this.FriendlyName = new StringImmutableProperty(old.FriendlyName);
            this.DisplayType = new IntegerImmutableProperty(old.DisplayType);
            this.DisplayIndexADL = new IntegerImmutableProperty(old.DisplayIndexADL);
            this.RefreshRate = new IntegerImmutableProperty(old.RefreshRate);
            this.SignalType = new SignalTypeProperty(old.SignalType);
            this.IsSynced = new BooleanImmutableProperty(old.IsSynced);
            this.AvailableGLSConnector = new IntegerImmutableProperty(old.AvailableGLSConnector);
            this.CanBeGLSParticipant = new CanParticipateProperty(old.CanBeGLSParticipant);

            this.Immutables = new IImmutable[] { this.FriendlyName, this.DisplayType, this.DisplayIndexADL, this.RefreshRate,
                this.SignalType, this.IsSynced, this.AvailableGLSConnector, this.CanBeGLSParticipant };

            this.ProfileControlling_ = ProfileControllingOptions.None;
        }
    }

    /// <summary>
    /// Verdict held by CanBeGLSParticipant. Yes is 3 and a No value follows it at 4, so test for
    /// equality with Yes rather than comparing order against it.
    /// </summary>
    public enum CanParticipate
    {
        No_NotGLCapable = 0,
        No_GPUNotConnected = 1,
        No_NoFreeGLSConnectors = 2,
        Yes = 3,
        No_NotCompatibleWithTopology = 4,
    }
}
