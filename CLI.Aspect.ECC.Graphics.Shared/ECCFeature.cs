/*
 * Holds one GPU's ECC state as properties: the ECC type, the statistics and the current enable
 * state are read-only, and the requested enable state is the only writable one. There are three
 * constructors. One builds a new feature and hands out Secured handles through its out parameters
 * so the owner can set each value later; one builds from a cousin and also hands out handles; one
 * copies an old feature and hands out none. Each ends by listing the same properties in Immutables
 * and Writeables.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.ECC.Graphics.Shared
{
    /// <summary>
    /// The error-correcting memory of one GPU: its ECC type and statistics, whether ECC is on now, and the
    /// requested on/off state, which takes effect once applied.
    /// </summary>
    [Serializable]
    public sealed class ECCFeature : Feature
    {
        /// <summary>
        /// Feature name passed to the base class.
        /// </summary>
        public static readonly string MyName = "ECCFeature";

        public readonly IntegerImmutableProperty ECCType;
        public readonly ECCStatisticsProperty ECCStatistics;
        public readonly BooleanWriteableProperty RequestedECCEnable;
        public readonly BooleanImmutableProperty CurrentECCEnable;

        internal ECCFeature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability,
            out Secured<int, Value_int> eccType, out Secured<ECCStatistics, Value_ECCStatistics> eccStatistics,
            out Secured<bool, Value_bool> requestedEnableCurrent, out Secured<bool, Value_bool> requestedEnableDefault,
            out Secured<bool, Value_bool> currentEnable, string groupName, string persistenceName)
            : base(MyName, groupName, hasChanges, hasUpdated, out usability)
        {
            // Only this constructor sets the persistence id; the other two do not set it
            // themselves.
            this.PersistentID = persistenceName;
            ECCType = new IntegerImmutableProperty(hasUpdated, out eccType);
            ECCStatistics = new ECCStatisticsProperty(hasUpdated, out eccStatistics);
            // The writable property is tied to both trackers, while the read-only ones are tied
            // only to hasUpdated.
            RequestedECCEnable = new BooleanWriteableProperty(hasChanges, hasUpdated, out requestedEnableCurrent, out requestedEnableDefault);
            CurrentECCEnable = new BooleanImmutableProperty(hasUpdated, out currentEnable);
            // The same lists are built in all three constructors, so a new property must be added
            // to each of them.
            Immutables = new IImmutable[] { ECCType, ECCStatistics, CurrentECCEnable };
            Writeables = new IWriteable[] { RequestedECCEnable };
        }

        internal ECCFeature(ECCFeature cousin, out Secured<Usability, Value_Usability> usability,
            out Secured<int, Value_int> eccType, out Secured<ECCStatistics, Value_ECCStatistics> eccStatistics,
            out Secured<bool, Value_bool> requestedEnableCurrent, out Secured<bool, Value_bool> requestedEnableDefault,
            out Secured<bool, Value_bool> currentEnable)
            : base(cousin, out usability)
        {
            // Each property is built from the cousin's property and passes a new handle out
            // through its out parameter.
            ECCType = new IntegerImmutableProperty(cousin.ECCType, out eccType);
            ECCStatistics = new ECCStatisticsProperty(cousin.ECCStatistics, out eccStatistics);
            RequestedECCEnable = new BooleanWriteableProperty(cousin.RequestedECCEnable, out requestedEnableCurrent, out requestedEnableDefault);
            CurrentECCEnable = new BooleanImmutableProperty(cousin.CurrentECCEnable, out currentEnable);
            Immutables = new IImmutable[] { ECCType, ECCStatistics, CurrentECCEnable };
            Writeables = new IWriteable[] { RequestedECCEnable };
        }

        internal ECCFeature(ECCFeature old)
            : base(old)
        {
            // This constructor has no out parameters, so it gives no handles for setting values.
            ECCType = new IntegerImmutableProperty(old.ECCType);
            ECCStatistics = new ECCStatisticsProperty(old.ECCStatistics);
            RequestedECCEnable = new BooleanWriteableProperty(old.RequestedECCEnable);
            CurrentECCEnable = new BooleanImmutableProperty(old.CurrentECCEnable);
            Immutables = new IImmutable[] { ECCType, ECCStatistics, CurrentECCEnable };
            Writeables = new IWriteable[] { RequestedECCEnable };
        }
    }
}
