using VELVIVEX.CLI.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.WiFi.Fuel.Shared
{
    /// <summary>
    /// The Fuel Wi-Fi aspect data.
    /// </summary>
    [Serializable]
    public sealed partial class SFuelWiFi : SAspect
    {
        public readonly WiFiFeature State;

        /// <summary>
        /// Constructor requires valid references to the aspect usability and trackings, and a name.
        /// </summary>
        /// <param name="iAspect">the aspect instance</param>
        /// <param name="usabilityAspect">the aspect usability</param>
        /// <param name="profileControlling">the profile controlling options</param>
        /// <param name="hasChanges">tracking hasChanges</param>
        /// <param name="hasUpdated">tracking hasUpdated</param>
        /// <param name="nulldriver">whether the null driver is used</param>
        /// <param name="stateUsability">the state usability</param>
        /// <param name="currentACState">current AC state</param>
        /// <param name="defaultACState">default AC state</param>
        /// <param name="currentDCState">current DC state</param>
        /// <param name="defaultDCState">default DC state</param>
        public SFuelWiFi(IAspect iAspect, out Secured<Usability, Value_Usability> usabilityAspect, out Tracking hasChanges, out Tracking hasUpdated, ProfileControllingOptions profileControlling, bool nulldriver,
            out Secured<Usability, Value_Usability> stateUsability, out Secured<bool, Value_bool> currentACState, out Secured<bool, Value_bool> defaultACState, out Secured<bool, Value_bool> currentDCState, out Secured<bool, Value_bool> defaultDCState)
            : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileControlling, nulldriver)
        {
            // The feature receives the aspect's hasChanges and hasUpdated trackings, which the
            // base constructor has already set through out. Because of that, building State must
            // follow the base call, and changes in the feature show on the aspect trackers.
            State = new WiFiFeature(hasChanges, hasUpdated, out stateUsability, out currentACState, out defaultACState, out currentDCState, out defaultDCState, FeatureName_WiFi);
            // Features lists the aspect's single feature. Both constructors set it after State, so
            // it never holds a null entry.
            Features = new Feature[] { State };
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="old">aspect data to copy</param>
        public SFuelWiFi(SFuelWiFi old)
            : base((SAspect)old)
        {
            // The feature is copied through WiFiFeature's copy constructor, which copies the AC
            // and DC properties in turn.
            State = new WiFiFeature(old.State);
            Features = new Feature[] { State };
        }

        /// <summary>
        /// the aspect name
        /// </summary>
        public static readonly string AspectName = "FuelWiFi";

        /// <summary>
        /// the state feature name
        /// </summary>
        public static readonly string FeatureName_WiFi = "WiFi";
    }
}
