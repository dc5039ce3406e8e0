/*
 * Exposes the Wi-Fi page's bound state from the SFuelWiFi it was last given. PopulateAspect stores
 * the aspect and raises a change for every bound property so the bindings re-read it. Until an
 * aspect is set, the page reads as enabled, visible and checked.
 */
using System.Windows;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Aspect.WiFi.Fuel.Shared;

namespace VELVIVEX.CLI.Aspect.WiFi.Fuel.Dashboard
{
    public class DB_FuelWiFiPageViewModel : DBPageViewModel
    {
        SFuelWiFi SFuelWiFi;

        internal DB_FuelWiFiPageViewModel(string name)
            : base(name)
        {
        }

        /// <summary>
        /// These names must match the property names exactly, since each one is raised as a
        /// property change.
        /// </summary>
        static readonly string[] FuelWiFi_BindingLists =
        {
            "WiFi_IsEnabled",
            "WiFi_Visibility",
            "WiFi_IsChecked"
        };

        public sealed override void Destroy()
        {
        }

        /// <summary>
        /// A null aspect clears the field but raises no changes, so bindings keep their old values
        /// until a non-null aspect arrives.
        /// </summary>
        internal void PopulateAspect(SFuelWiFi newSCCAA)
        {
            SFuelWiFi = newSCCAA;
            if (SFuelWiFi != null)
            {
                foreach (string i in FuelWiFi_BindingLists)
                {
                    OnPropertyChanged(i);
                }
            }
        }
        
        /// <summary>
        /// False only when an aspect is present and State.Active is false.
        /// </summary>
        public bool WiFi_IsEnabled
        {
            get
            {
                bool value = true;
                if (SFuelWiFi != null)
                {
                    if (SFuelWiFi.State.Active == false)
                    {
                        value = false;
                    }
                }
                return value;
            }
        }

        /// <summary>
        /// Collapsed rather than Hidden, so a hidden toggle takes no layout space.
        /// </summary>
        public Visibility WiFi_Visibility
        {
            get
            {
                Visibility value = Visibility.Visible;
                if (SFuelWiFi != null)
                {
                    if (SFuelWiFi.State.VisibleToPRIRETIA == false)
                    {
                        value = Visibility.Collapsed;
                    }
                }
                return value;
            }
        }

        /// <summary>
        /// The getter reflects only the AC request. For example, if AC Requested is true and the
        /// user unchecks, AC and DC are both set to false, the aspect is Put and the change is
        /// raised. Setting the value it already has does nothing, which avoids a redundant Put.
        /// </summary>
        public bool WiFi_IsChecked
        {
            get
            {
                bool value = true;

                if (SFuelWiFi != null)
                {
                    value = SFuelWiFi.State.ACWant.Requested;
                }
                return value;
            }
            set
            {
                if ((SFuelWiFi != null) && (value != SFuelWiFi.State.ACWant.Requested))
                {
                    SFuelWiFi.State.ACWant.Requested = value;
                    SFuelWiFi.State.DCWant.Requested = value;
                    Put(SFuelWiFi);
                    OnPropertyChanged("WiFi_IsChecked");
                }
            }
        }
    }
}
