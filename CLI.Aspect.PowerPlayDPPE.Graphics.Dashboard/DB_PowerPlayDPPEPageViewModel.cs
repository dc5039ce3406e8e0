/*
 * Turns the SPowerPlayDPPE state into bindable properties for the PowerPlay page and sends the
 * user's changes back. PopulateAspect stores the state and raises a change for every name in
 * BindingLists, so each binding reads its getter again. Until a state arrives, every getter
 * returns a neutral value (false, -1, 0, null or collapsed). Setters go through Request, which
 * writes the requested value into that same state and puts the whole aspect, and does nothing
 * while there is no state.
 */
using System.Collections.Generic;
using System.Windows;
using VELVIVEX.CLI.Aspect.PowerPlayDPPE.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerPlayDPPE.Graphics.Dashboard
{
    /// <summary>
    /// The PowerPlay page's view of SPowerPlayDPPE: the power source, the battery charge and the power plan; the
    /// preferred performance level plugged in and on battery; VariBright and its level; refresh rate and colour depth
    /// reduction. A change the user makes is requested and put to the aspect at once.
    /// </summary>
    public class DB_PowerPlayDPPEPageViewModel : DBPageViewModel
    {
        /// <summary>
        /// Must name every bound property exactly; a property left out here keeps showing its old
        /// value after PopulateAspect.
        /// </summary>
        private static readonly string[] BindingLists = { "PowerSource_IsPluggedIn", "BatteryLevel", "PowerPlan_Text", "PowerPlan_Visibility",
            "PluggedIn_Items", "PluggedIn_SelectedIndex", "Battery_Items", "Battery_SelectedIndex", "VariBright_Visibility", "VariBright_IsChecked",
            "VariBright_Minimum", "VariBright_Maximum", "VariBright_Step", "VariBright_Value", "RefreshRateReduction_Visibility",
            "RefreshRateReduction_IsChecked", "ColorDepthReduction_Visibility", "ColorDepthReduction_IsChecked" };

        private SPowerPlayDPPE SPowerPlayDPPE_;

        internal DB_PowerPlayDPPEPageViewModel(string name)
            : base(name)
        {
        }

        public sealed override void Destroy()
        {
        }

        internal void PopulateAspect(SPowerPlayDPPE sPowerPlayDPPE)
        {
            SPowerPlayDPPE_ = sPowerPlayDPPE;
            // A null state is stored but raises no change, so the bindings keep what they last
            // read until a non-null state arrives.
            if (SPowerPlayDPPE_ != null)
            {
                foreach (string binding in BindingLists)
                {
                    OnPropertyChanged(binding);
                }
            }
        }

        private SPowerPlayOptionsFeature Option(FeatureOptions option)
        {
            // The FeatureOptions value is cast to an index, so the enum's order must match the
            // order of the state's Options array.
            return SPowerPlayDPPE_ == null ? null : SPowerPlayDPPE_.Options[(int)option];
        }

        private static Visibility Shown(Feature feature)
        {
            // A null feature counts as hidden, so a missing option collapses its control.
            return feature != null && feature.VisibleToPRIRETIA ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>The levels a source may prefer, the lowest power first.</summary>
        private static List<string> Levels(SPowerPlayFeature source)
        {
            List<string> levels = new List<string>();
            // The item count follows NumOfStatesEnabled.Current: 3 enabled states give "1", "2",
            // "3", and a null source or a count of 0 or less gives an empty list. Item index 0 is
            // level 0 shown as "1".
            for (int level = 0; source != null && level < source.NumOfStatesEnabled.Current; level++)
            {
                levels.Add((level + 1).ToString());
            }
            return levels;
        }

        /// <summary>Requests value for a setting of the aspect through set, and puts the aspect.</summary>
        private void Request<T>(System.Action<T> set, T value)
        {
            // Without a state the call is ignored, so a setter fired by a binding before
            // PopulateAspect changes nothing.
            if (SPowerPlayDPPE_ != null)
            {
                set(value);
                // The whole aspect is put after each single change, so every toggle or slider step
                // is sent on its own.
                Put(SPowerPlayDPPE_);
            }
        }

        /// <summary>Whether the system runs plugged in (else on battery).</summary>
        public bool PowerSource_IsPluggedIn
        {
            get { return SPowerPlayDPPE_ != null && SPowerPlayDPPE_.PluggedIn.ActivePowerSource.Current; }
        }

        /// <summary>The battery charge in percent, -1 without a battery.</summary>
        public int BatteryLevel
        {
            get { return SPowerPlayDPPE_ == null ? -1 : SPowerPlayDPPE_.Battery.BatteryLevel.Current; }
        }

        public string PowerPlan_Text
        {
            get { return SPowerPlayDPPE_ == null ? null : SPowerPlayDPPE_.PowerPlan.powerPlan.Current; }
        }

        public Visibility PowerPlan_Visibility
        {
            get { return Shown(SPowerPlayDPPE_ == null ? null : SPowerPlayDPPE_.PowerPlan); }
        }

        public List<string> PluggedIn_Items
        {
            get { return Levels(SPowerPlayDPPE_ == null ? null : SPowerPlayDPPE_.PluggedIn); }
        }

        public int PluggedIn_SelectedIndex
        {
            // Shows the requested level rather than the current one, so a choice stays selected
            // while it waits for an apply; the index matches the position in PluggedIn_Items.
            get { return SPowerPlayDPPE_ == null ? -1 : SPowerPlayDPPE_.PluggedIn.PreferredSetting.Requested; }
            set { Request(v => SPowerPlayDPPE_.PluggedIn.PreferredSetting.Requested = v, value); }
        }

        public List<string> Battery_Items
        {
            get { return Levels(SPowerPlayDPPE_ == null ? null : SPowerPlayDPPE_.Battery); }
        }

        public int Battery_SelectedIndex
        {
            get { return SPowerPlayDPPE_ == null ? -1 : SPowerPlayDPPE_.Battery.PreferredSetting.Requested; }
            set { Request(v => SPowerPlayDPPE_.Battery.PreferredSetting.Requested = v, value); }
        }

        public Visibility VariBright_Visibility
        {
            get { return Shown(Option(FeatureOptions.VARI_BRIGHT)); }
        }

        public bool VariBright_IsChecked
        {
            // The null check comes first because Option returns null without a state, and reading
            // OptionEnabled through it would throw.
            get { return SPowerPlayDPPE_ != null && Option(FeatureOptions.VARI_BRIGHT).OptionEnabled.Requested; }
            set { Request(v => Option(FeatureOptions.VARI_BRIGHT).OptionEnabled.Requested = v, value); }
        }

        public int VariBright_Minimum
        {
            // Without a state the range is 0 to 0 with a step of 1, so a bound slider has nothing
            // to move.
            get { return SPowerPlayDPPE_ == null ? 0 : Option(FeatureOptions.VARI_BRIGHT).OptionLevel.Device_MIN_VALUE; }
        }

        public int VariBright_Maximum
        {
            get { return SPowerPlayDPPE_ == null ? 0 : Option(FeatureOptions.VARI_BRIGHT).OptionLevel.Device_MAX_VALUE; }
        }

        public int VariBright_Step
        {
            get { return SPowerPlayDPPE_ == null ? 1 : Option(FeatureOptions.VARI_BRIGHT).OptionLevel.Step; }
        }

        /// <summary>The slider moves only while VariBright is on, and only from its second version.</summary>
        public int VariBright_Value
        {
            get { return SPowerPlayDPPE_ == null ? 0 : Option(FeatureOptions.VARI_BRIGHT).OptionLevel.Requested; }
            set
            {
                // A move is dropped while VariBright is off or its version is below 2. Nothing is
                // then put, and the getter keeps returning the earlier requested level.
                if (SPowerPlayDPPE_ != null && 2 <= Option(FeatureOptions.VARI_BRIGHT).OptionVersion.Current && VariBright_IsChecked)
                {
                    Request(v => Option(FeatureOptions.VARI_BRIGHT).OptionLevel.Requested = v, value);
                }
            }
        }

        public Visibility RefreshRateReduction_Visibility
        {
            get { return Shown(Option(FeatureOptions.REFRESH_RATE_REDUCTION)); }
        }

        public bool RefreshRateReduction_IsChecked
        {
            get { return SPowerPlayDPPE_ != null && Option(FeatureOptions.REFRESH_RATE_REDUCTION).OptionEnabled.Requested; }
            set { Request(v => Option(FeatureOptions.REFRESH_RATE_REDUCTION).OptionEnabled.Requested = v, value); }
        }

        public Visibility ColorDepthReduction_Visibility
        {
            get { return Shown(Option(FeatureOptions.AUTO_COLOR_DEPTH_REDUCTION)); }
        }

        public bool ColorDepthReduction_IsChecked
        {
            get { return SPowerPlayDPPE_ != null && Option(FeatureOptions.AUTO_COLOR_DEPTH_REDUCTION).OptionEnabled.Requested; }
            set { Request(v => Option(FeatureOptions.AUTO_COLOR_DEPTH_REDUCTION).OptionEnabled.Requested = v, value); }
        }
    }
}
