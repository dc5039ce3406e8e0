/*
 * Groups the power plan properties into one feature: writable AC and DC state controls, plus
 * read-only supported states, active scheme and platform role. Each of the three constructors
 * builds the five properties the same way: new, from a cousin, or as copies of old. Each then
 * lists them in the Immutables and Writeables arrays and sets ProfileControlling_ to Undefined.
 * The new and cousin constructors return every property's value slots through out parameters. The
 * AC and DC controls each return both a current and a default slot.
 */
using System;
using VELVIVEX.CLI.Foundation;
using LOG = VELVIVEX.LOG.Foundation.LogMessages;

namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Shared
{
    [Serializable]
    public sealed class PowerPlan_Feature : Feature
    {
        public static readonly string MyName = "PowerPlan";

        /// <summary>
        /// Writable state controls, listed in Writeables; the new constructor hands them both
        /// hasChanges and hasUpdated.
        /// </summary>
        public PowerPlanState_Property ACControl;
        public PowerPlanState_Property DCControl;
        /// <summary>
        /// Read-only properties listed in Immutables; the new constructor gives them only
        /// hasUpdated.
        /// </summary>
        public PowerPlanStateList_Property SupportedStates;
        public PowerPlanScheme_Property ActivePowerScheme;
        public PowerPlatformRole_Property SystemPowerPlatformRole;

        #region Constructor

        public PowerPlan_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability,
            out Secured<PowerPlanStates, Value_PowerPlanState> currentACValue, out Secured<PowerPlanStates, Value_PowerPlanState> defaultACValue,
            out Secured<PowerPlanStates, Value_PowerPlanState> currentDCValue, out Secured<PowerPlanStates, Value_PowerPlanState> defaultDCValue,
            out Secured<PowerPlanStateList, Value_PowerPlanStateList> supportedStates, out Secured<PowerPlanScheme, Value_PowerPlanScheme> activePowerScheme, out Secured<PowerPlatformRoles, Value_PowerPlatformRole> platformRole)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {

            // The two names keep the AC and DC properties apart, since both use the same property
            // class.
            this.ACControl = new PowerPlanState_Property("ACPowerPlanState", hasChanges, hasUpdated, out currentACValue, out defaultACValue);
            this.DCControl = new PowerPlanState_Property("DCPowerPlanState", hasChanges, hasUpdated, out currentDCValue, out defaultDCValue);
            this.SupportedStates = new PowerPlanStateList_Property(hasUpdated, out supportedStates);
            this.ActivePowerScheme = new PowerPlanScheme_Property(hasUpdated, out activePowerScheme);
            this.SystemPowerPlatformRole = new PowerPlatformRole_Property(hasUpdated, out platformRole);
            // The arrays take the field values at this moment, so they must be built after the
            // fields are assigned; built earlier, they would hold nulls.
            this.Immutables = new IImmutable[] { SupportedStates, ActivePowerScheme, SystemPowerPlatformRole };
            this.Writeables = new IWriteable[] { ACControl, DCControl };
            this.ProfileControlling_ = ProfileControllingOptions.Undefined;
        }

        public PowerPlan_Feature(PowerPlan_Feature cousin,
            out Secured<Usability, Value_Usability> usability,
            out Secured<PowerPlanStates, Value_PowerPlanState> currentACValue, out Secured<PowerPlanStates, Value_PowerPlanState> defaultACValue,
            out Secured<PowerPlanStates, Value_PowerPlanState> currentDCValue, out Secured<PowerPlanStates, Value_PowerPlanState> defaultDCValue,
            out Secured<PowerPlanStateList, Value_PowerPlanStateList> supportedStates, out Secured<PowerPlanScheme, Value_PowerPlanScheme> activePowerScheme, out Secured<PowerPlatformRoles, Value_PowerPlatformRole> platformRole)
            : base(cousin, out usability)
        {

            // Each property is built from the matching property of cousin, and its slots come back
            // through the out parameters.
            this.ACControl = new PowerPlanState_Property(cousin.ACControl, out currentACValue, out defaultACValue);
            this.DCControl = new PowerPlanState_Property(cousin.DCControl, out currentDCValue, out defaultDCValue);
            this.SupportedStates = new PowerPlanStateList_Property(cousin.SupportedStates, out supportedStates);
            this.ActivePowerScheme = new PowerPlanScheme_Property(cousin.ActivePowerScheme, out activePowerScheme);
            this.SystemPowerPlatformRole = new PowerPlatformRole_Property(cousin.SystemPowerPlatformRole, out platformRole);
            this.Immutables = new IImmutable[] { SupportedStates, ActivePowerScheme, SystemPowerPlatformRole };
            this.Writeables = new IWriteable[] { ACControl, DCControl };
            this.ProfileControlling_ = ProfileControllingOptions.Undefined;

        }

        public PowerPlan_Feature(PowerPlan_Feature old)
            : base(old)
        {
            // Copies each property of old through its copy constructor; no slots are handed out
            // here.
            this.ACControl = new PowerPlanState_Property(old.ACControl);
            this.DCControl = new PowerPlanState_Property(old.DCControl);
            this.SupportedStates = new PowerPlanStateList_Property(old.SupportedStates);
            this.ActivePowerScheme = new PowerPlanScheme_Property(old.ActivePowerScheme);
            this.SystemPowerPlatformRole = new PowerPlatformRole_Property(old.SystemPowerPlatformRole);

            this.Immutables = new IImmutable[] { SupportedStates, ActivePowerScheme, SystemPowerPlatformRole };
            this.Writeables = new IWriteable[] { ACControl, DCControl };
            this.ProfileControlling_ = ProfileControllingOptions.Undefined;   // Does not support per application control
        }
        #endregion

    }
}
