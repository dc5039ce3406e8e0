/*
 * Builds the demo aspect's state object and hands back, through out parameters, every Secured
 * handle and Tracking object it creates, so the creator keeps direct access to them. The main
 * constructor lets the base create the Tracking pair first. It then builds the screen saver, wait
 * time and password features on that same pair, in that order, which is also their order in
 * Features. The copy constructor keeps the same screenSaverList array and builds fresh features
 * from the old ones.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DemoAspect.Demo.Shared
{
    /// <summary>
    /// The Demo aspect's state: the screen savers there are, the one chosen, its wait time and whether it asks
    /// for the password. The runtime aspect keeps it; the dashboard and wizard pages get a copy, change its
    /// requested values and put it back through IAspect.
    /// </summary>
    [Serializable]
    public sealed class SDemoAspect : SAspect
    {
        public static readonly string AspectName = "DemoAspect";

        /// <summary>
        /// Only the reference is readonly: the array's elements can still be changed, and copies
        /// made by the second constructor share this array.
        /// </summary>
        public readonly ScreenSaverInfo[] screenSaverList;
        public readonly ScreenSaver_Feature screenSaverFeature;
        public readonly WaitTime_Feature waitTimeFeature;
        public readonly Password_Feature passwordFeature;

        public SDemoAspect(IAspect iAspect, ScreenSaverInfo[] screenSaverList, out Secured<Usability, Value_Usability> usability,
            out Tracking hasChanges, out Tracking hasUpdated, ProfileControllingOptions profileOptions, bool nulldriver,
            out Secured<int, Value_int> screenSaverCurrent, out Secured<int, Value_int> screenSaverDefault, out Secured<Usability, Value_Usability> usabilityScreenSaver,
            out Secured<int, Value_int> waitTimeCurrent, out Secured<int, Value_int> waitTimeDefault, out Secured<Usability, Value_Usability> usabilityWaitTime,
            out Secured<bool, Value_bool> passwordCurrent, out Secured<bool, Value_bool> passwordDefault, out Secured<Usability, Value_Usability> usabilityPassword)
            : base(AspectName, iAspect, out usability, out hasChanges, out hasUpdated, profileOptions, nulldriver)
        {
            this.screenSaverList = screenSaverList;
            // The base has already assigned hasChanges and hasUpdated, because out parameters must
            // be set before its constructor returns, so all three features receive the same
            // Tracking pair.
            screenSaverFeature = new ScreenSaver_Feature(hasChanges, hasUpdated, out usabilityScreenSaver, out screenSaverCurrent, out screenSaverDefault);
            waitTimeFeature = new WaitTime_Feature(hasChanges, hasUpdated, out usabilityWaitTime, out waitTimeCurrent, out waitTimeDefault);
            passwordFeature = new Password_Feature(hasChanges, hasUpdated, out usabilityPassword, out passwordCurrent, out passwordDefault);
            // The order here (screen saver, wait time, password) is the order in which the base
            // sees the features.
            Features = new Feature[] { screenSaverFeature, waitTimeFeature, passwordFeature };
        }

        public SDemoAspect(SDemoAspect old) : base(old)
        {
            // Arrays are reference types, so the copy points at the very same screen saver list as
            // old.
            screenSaverList = old.screenSaverList;
            screenSaverFeature = new ScreenSaver_Feature(old.screenSaverFeature);
            waitTimeFeature = new WaitTime_Feature(old.waitTimeFeature);
            passwordFeature = new Password_Feature(old.passwordFeature);
            Features = new Feature[] { screenSaverFeature, waitTimeFeature, passwordFeature };
        }
    }
}
