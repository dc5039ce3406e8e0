/*
 * Presents a shared SFuelCPUPStates object to WPF bindings as enable flags, visibility values,
 * slider ranges, tick values, range text and tooltips for minimum and maximum processor-state
 * percentages on battery (DC) and plugged in (AC). PopulateAspect latches the object, rebuilds the
 * sorted percentage and frequency tables, raises change notifications for the property names in
 * its binding lists and seeds the Current_ slider values. Two modes come from the
 * VisibleToPRIRETIA flags. When AvailableCPUPStates is visible and CPUPStatesOS is not,
 * percentages are mapped to MHz through the tables; when only CPUPStatesOS is visible, plain
 * percentages built from its Min, Max and Step are shown; any other combination goes to
 * LogMessages.ReportErrorAndThrowException. The _Value_ setters write Requested on the shared
 * object and call Put when the object keeps the value.
 */
using VELVIVEX.CLI.Aspect.CPUPStates.Fuel.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;
using CPUPStatesResources = VELVIVEX.Localization.Foundation.Private.Fuel.CPUPStates;

namespace VELVIVEX.CLI.Aspect.CPUPStates.Fuel.Dashboard
{
    /// <summary>
    /// Most getters fall back to a default while no object is latched (enabled, Visible, -1, a
    /// cached value or empty), so bindings may be evaluated before PopulateAspect runs; the Tooltip
    /// getters are the exception and dereference the object directly.
    /// </summary>
    public class DB_FuelCPUPStatesPageViewModel : DBPageViewModel
    {
        /// <summary>
        /// This object shadowed the one in the CCAA.
        /// This is used to interfact with the CCAA in a read/write manner that makes it easy to adapt in code.
        /// This object is a read-mostly instance of the CCAA for use by the UI.
        /// </summary>
        private SFuelCPUPStates SFuelCPUPStates;

        /// <summary>
        /// Sorted ascending percentages for the slider range; null means the tables are not built,
        /// and PopulateAvailableCPUPStates uses that null as its only rebuild trigger.
        /// </summary>
        private List<int> AvailableCPUPStates_Percentages;

        /// <summary>
        /// Sorted ascending MHz values taken from the dictionary keys, filled only in frequency
        /// mode; entry n pairs with entry n of AvailableCPUPStates_Percentages, so the pairing is
        /// by rank after sorting, not by the dictionary's own key/value link.
        /// </summary>
        private List<int> AvailableCPUPStates_Frequencies;

        /// <summary>
        /// OS-side percentages; in percent mode this holds the same generated steps as
        /// AvailableCPUPStates_Percentages.
        /// </summary>
        private List<int> AvailableCPUPStatesOS_Percentages;

        /// <summary>
        /// OS-side MHz values, sorted and paired by rank with AvailableCPUPStatesOS_Percentages;
        /// the DC range text and DC tooltips convert through this pair.
        /// </summary>
        private List<int> AvailableCPUPStatesOS_Frequencies;

        private List<int> CPUMax_DCList = new List<int>();

        /// <summary>
        /// Scratch field shared by AvailableCPUPStates and AvailableCPUPStatesOS; each getter
        /// replaces it with a fresh collection, so it holds whichever was read last.
        /// </summary>
        private DoubleCollection AvailableCPUPStates_;

        /// <summary>
        /// Live slider positions, kept apart from the stored Requested values; their setters also
        /// notify the matching Tooltip property, and PopulateAspect seeds them from Requested as
        /// its last step.
        /// </summary>
        private int Current_MinCPUPState_Value_DC_;

        private int Current_MaxCPUPState_Value_DC_;

        private int Current_MinCPUPState_Value_AC_;

        private int Current_MaxCPUPState_Value_AC_;

        #region CPUPStates_Detection
        /// <summary>
        /// Only the top-level Active flag is consulted here; the power plan, battery and plugged-in
        /// groups each check their own flags below.
        /// </summary>
        public bool CPUPStates_IsEnabled
        {
            get
            {
                // Default to active, any validity checking should set active to false.
                bool result = true;

                // If we have a valid CCAA.
                if (null != SFuelCPUPStates)
                {
                    // If the SCCAA is not active.
                    if (false == SFuelCPUPStates.Active)
                    {
                        // Mmm not active.
                        result = false;
                    }
                }

                // Tada.
                return result;
            }
        }
        /// <summary>
        /// Collapsed removes the section from layout; only the top-level VisibleToPRIRETIA flag
        /// decides it.
        /// </summary>
        public Visibility CPUPStates_Visibility
        {
            get
            {
                // Always be visible IFF SCCAA
                Visibility result = Visibility.Visible;

                // if we have a valid CCAA.
                if (null != SFuelCPUPStates)
                {
                    // If the SCCAA is not visible in current mode.
                    if (false == SFuelCPUPStates.VisibleToPRIRETIA)
                    {
                        // Not visible.
                        result = Visibility.Collapsed;
                    }
                }
                // Return result.
                return result;
            }
        }

        /// <summary>
        /// Hidden, unlike the Collapsed used elsewhere, keeps the tick bar's layout space. It hides
        /// only in percent mode (CPUPStatesOS visible, AvailableCPUPStates not); the frequency,
        /// both and neither cases leave it Visible.
        /// </summary>
        public Visibility CPUPStatesTickBar_Visibility
        {
            get
            {
                // Always be visible IFF the TickBar UI is displayed.
                Visibility result = Visibility.Visible;

                // if we have a valid CCAA.
                if (null != SFuelCPUPStates)
                {
                    // Check the master CPUPStates visibility
                    // If the SCCAA is not visible in current mode.
                    if (false == SFuelCPUPStates.AvailableCPUPStates.VisibleToPRIRETIA && true == SFuelCPUPStates.CPUPStatesOS.VisibleToPRIRETIA)
                    {
                        // Not visible.
                        result = Visibility.Hidden;
                    }
                }
                // Return result.
                return result;
            }
        }
        #endregion CPUPStates_Detection
        #region CPUPStates_ActivePowerPlan
        /// <summary>
        /// Same default-enabled pattern, but only the ActivePowerPlan feature's Active flag is
        /// read.
        /// </summary>
        public bool ActivePowerPlan_IsEnabled
        {
            get
            {
                bool result = true;

                if (null != SFuelCPUPStates)
                {
                    if (false == SFuelCPUPStates.ActivePowerPlan.Active)
                    {
                        result = false;
                    }
                }

                return result;
            }
        }

        public Visibility ActivePowerPlan_Visibility
        {
            get
            {
                // Always be visible IFF SCCAA
                Visibility result = Visibility.Visible;

                if (null != SFuelCPUPStates)
                {
                    if (false == SFuelCPUPStates.ActivePowerPlan.VisibleToPRIRETIA)
                    {
                        result = Visibility.Collapsed;
                    }
                }

                return result;
            }
        }
        /// <summary>
        /// Copied from PowerPlanName.Current in PopulateAspect just before its notification is
        /// raised; later changes on the shared object show only after the next PopulateAspect.
        /// </summary>
        private string ActivePowerPlanName_ = String.Empty;

        public string ActivePowerPlanName
        {
            get
            {
                return ActivePowerPlanName_;
            }
        }
        #endregion CPUPStates_ActivePowerPlan
        #region CPUPStates_OnBattery
        /// <summary>
        /// Fusion entries 1 and 3 are the DC minimum and maximum used by the _Value_DC properties;
        /// the group is disabled only when both are inactive, so one active entry keeps it enabled.
        /// </summary>
        public bool OnBattery_IsEnabled
        {
            get
            {
                // Default to active, any validity checking should set active to false.
                bool result = true;

                // If we have a valid CCAA.
                if (null != SFuelCPUPStates)
                {
                    // If the SCCAA on battery dynamic cpu power is not active.
                    // and
                    // If the SCCAA on battery static cpu power is not active.
                    if (false == SFuelCPUPStates.CPUPStatesFusion[3].Active && false == SFuelCPUPStates.CPUPStatesFusion[1].Active)
                    {
                        // Mmm not active.
                        result = false;
                    }
                }

                // Tada.
                return result;
            }
        }
        /// <summary>
        /// Collapses only when neither DC entry is visible; one visible entry keeps the group
        /// shown.
        /// </summary>
        public Visibility OnBattery_Visibility
        {
            get
            {
                // Always be visible IFF SCCAA
                Visibility result = Visibility.Visible;

                // if we have a valid CCAA.
                if (null != SFuelCPUPStates)
                {
                    // If the SCCAA on battery dynamic cpu power is not visible mode.
                    // and
                    // If the SCCAA on battery static cpu power is not visible mode.
                    if (false == SFuelCPUPStates.CPUPStatesFusion[3].VisibleToPRIRETIA && false == SFuelCPUPStates.CPUPStatesFusion[1].VisibleToPRIRETIA)
                    {
                        result = Visibility.Collapsed;
                    }
                }

                // Return result.
                return result;
            }
        }

        /// <summary>
        /// Builds the DC range from the stored Requested values, not the live Current_ ones.
        /// Example in frequency mode with OS tables of percentages {50, 100} and frequencies {1200,
        /// 2400}: Requested 50 and 100 give "1200 MHz - 2400 MHz", while in percent mode the same
        /// values give "50% - 100%". With no object latched the result is an empty string.
        /// </summary>
        public string CPUFrequencyPercentageRange_DC
        {
            get
            {
                string frequencyRange = String.Empty;

                if (null != SFuelCPUPStates)
                {
                    int minCPUPercentage = SFuelCPUPStates.CPUPStatesFusion[1].CPUPStatePercentage.Requested;
                    int maxCPUPercentage = SFuelCPUPStates.CPUPStatesFusion[3].CPUPStatePercentage.Requested;

                    if (SFuelCPUPStates.AvailableCPUPStates.VisibleToPRIRETIA && !SFuelCPUPStates.CPUPStatesOS.VisibleToPRIRETIA)
                    {
                        // DC text converts through the OS-side tables (useOSFrequency true); a
                        // Requested value missing from AvailableCPUPStatesOS_Percentages makes
                        // IndexOf return -1 and the list indexer throw.
                        int minCPUFrequency = ConvertPercentageToFrequency(minCPUPercentage, true);
                        int maxCPUFrequency = ConvertPercentageToFrequency(maxCPUPercentage, true);
                        frequencyRange = string.Format("{0} MHz - {1} MHz", minCPUFrequency, maxCPUFrequency);
                    }
                    else if (!SFuelCPUPStates.AvailableCPUPStates.VisibleToPRIRETIA && SFuelCPUPStates.CPUPStatesOS.VisibleToPRIRETIA)
                    {
                        frequencyRange = string.Format("{0}% - {1}%", minCPUPercentage, maxCPUPercentage);
                    }
                    else
                    {
                        // Reached when both or neither feature is visible; if this call returns,
                        // the empty string is returned.
                        LogMessages.ReportErrorAndThrowException("Usability is not set correctly for CPUPStatesOS and AvailableCPUPStates features!");
                    }
                }

                return frequencyRange;
            }
        }
        #endregion CPUPStates_OnBattery
        #region CPUPStates_PluggedIn
        /// <summary>
        /// AC counterpart of OnBattery_IsEnabled, reading fusion entries 0 and 2, the minimum and
        /// maximum used by the _Value_AC properties.
        /// </summary>
        public bool PluggedIn_IsEnabled
        {
            get
            {
                // Default to active, any validity checking should set active to false.
                bool result = true;

                // If we have a valid CCAA.
                if (null != SFuelCPUPStates)
                {
                    // If the SCCAA plugged in dynamic cpu power is not active.
                    // and
                    // If the SCCAA plugged in static cpu power is not active.
                    if (false == SFuelCPUPStates.CPUPStatesFusion[2].Active && false == SFuelCPUPStates.CPUPStatesFusion[0].Active)
                    {
                        // Mmm not active.
                        result = false;
                    }
                }

                // Tada.
                return result;
            }
        }
        public Visibility PluggedIn_Visibility
        {
            get
            {
                // Always be visible IFF SCCAA
                Visibility result = Visibility.Visible;

                // if we have a valid CCAA.
                if (null != SFuelCPUPStates)
                {
                    // If the SCCAA plugged in dynamic cpu power is not visible mode.
                    // and
                    // If the SCCAA plugged in static cpu power is not visible mode.
                    if (false == SFuelCPUPStates.CPUPStatesFusion[2].VisibleToPRIRETIA && false == SFuelCPUPStates.CPUPStatesFusion[0].VisibleToPRIRETIA)
                    {
                        result = Visibility.Collapsed;
                    }
                }

                // Return result.
                return result;
            }
        }

        /// <summary>
        /// Mirror of the DC range for AC, reading fusion entries 0 and 2 and converting through the
        /// non-OS tables.
        /// </summary>
        public string CPUFrequencyPercentageRange_AC
        {
            get
            {
                string frequencyRange = String.Empty;

                if (null != SFuelCPUPStates)
                {
                    int minCPUPercentage = SFuelCPUPStates.CPUPStatesFusion[0].CPUPStatePercentage.Requested;
                    int maxCPUPercentage = SFuelCPUPStates.CPUPStatesFusion[2].CPUPStatePercentage.Requested;

                    if (SFuelCPUPStates.AvailableCPUPStates.VisibleToPRIRETIA && !SFuelCPUPStates.CPUPStatesOS.VisibleToPRIRETIA)
                    {
                        // useOSFrequency false selects AvailableCPUPStates_Percentages and
                        // AvailableCPUPStates_Frequencies, which are built from
                        // AvailableCPUPStates rather than AvailableCPUPStatesOS.
                        int minCPUFrequency = ConvertPercentageToFrequency(minCPUPercentage, false);
                        int maxCPUFrequency = ConvertPercentageToFrequency(maxCPUPercentage, false);
                        frequencyRange = string.Format("{0} MHz - {1} MHz", minCPUFrequency, maxCPUFrequency);
                    }
                    else if (!SFuelCPUPStates.AvailableCPUPStates.VisibleToPRIRETIA && SFuelCPUPStates.CPUPStatesOS.VisibleToPRIRETIA)
                    {
                        frequencyRange = string.Format("{0}% - {1}%", minCPUPercentage, maxCPUPercentage);
                    }
                    else
                    {
                        LogMessages.ReportErrorAndThrowException("Usability is not set correctly for CPUPStatesOS and AvailableCPUPStates features!");
                    }
                }

                return frequencyRange;
            }
        }
        #endregion CPUPStates_PluggedIn
        #region CPUPStates_Binding
        /// <summary>
        /// Lowest entry of the sorted non-OS percentage list, with the tables built on first use;
        /// Min throws InvalidOperationException on an empty list, which percent mode produces when
        /// Min exceeds Max.
        /// </summary>
        public int MinCPUPState
        {
            get
            {
                if (null != SFuelCPUPStates)
                {
                    if(null == AvailableCPUPStates_Percentages)
                    {
                        PopulateAvailableCPUPStates();
                    }

                    MinCPUPState_ = AvailableCPUPStates_Percentages.Min();
                }

                return MinCPUPState_;
            }
        }

        /// <summary>
        /// Shares MinCPUPState_ with MinCPUPState, so with no object latched either getter returns
        /// whichever minimum was computed last, or -1 before any.
        /// </summary>
        public int MinCPUPStateOS
        {
            get
            {
                if (null != SFuelCPUPStates)
                {
                    if (null == AvailableCPUPStatesOS_Percentages)
                    {
                        PopulateAvailableCPUPStates();
                    }

                    MinCPUPState_ = AvailableCPUPStatesOS_Percentages.Min();
                }

                return MinCPUPState_;
            }
        }

        /// <summary>
        /// Highest entry, with the same lazy build and empty-list rule as MinCPUPState.
        /// </summary>
        public int MaxCPUPState
        {
            get
            {
                if (null != SFuelCPUPStates)
                {
                    if(null == AvailableCPUPStates_Percentages)
                    {
                        PopulateAvailableCPUPStates();
                    }

                    MaxCPUPState_ = AvailableCPUPStates_Percentages.Max();
                }

                return MaxCPUPState_;
            }
        }

        /// <summary>
        /// Shares MaxCPUPState_ with MaxCPUPState, with the same last-computed behaviour as the
        /// minimum pair.
        /// </summary>
        public int MaxCPUPStateOS
        {
            get
            {
                if (null != SFuelCPUPStates)
                {
                    if (null == AvailableCPUPStatesOS_Percentages)
                    {
                        PopulateAvailableCPUPStates();
                    }

                    MaxCPUPState_ = AvailableCPUPStatesOS_Percentages.Max();
                }

                return MaxCPUPState_;
            }
        }

        /// <summary>
        /// -1 marks a value never computed; both fields are overwritten on each getter call while
        /// an object is latched.
        /// </summary>
        private int MinCPUPState_ = -1;
        private int MaxCPUPState_ = -1;
        #endregion CPUPStates_Binding        
        #region CPUPStates_DC_Binding
        /// <summary>
        /// Reads the stored DC minimum from fusion entry 1.
        /// </summary>
        public int MinCPUPState_Value_DC
        {
            get {
                // Default result to -1 for debugging.
                int result = -1;

                // If we have a valid CCAA.
                if (null != SFuelCPUPStates)
                {
                    // Get value from CCAA.
                    result = SFuelCPUPStates.CPUPStatesFusion[1].CPUPStatePercentage.Requested;
                }

                return result;

            }

            // The setter writes Requested and reads it back. When it still equals value, the whole
            // object goes to Put; when the object kept a different value, the change notification
            // makes the binding re-read the getter and show the stored value. With no object
            // latched the write is dropped and nothing is notified.
            set {

                if (null != SFuelCPUPStates)
                {
                    // Store data into the SCCAA
                    SFuelCPUPStates.CPUPStatesFusion[1].CPUPStatePercentage.Requested = value;

                    // If the Requested value was changed
                    if (value == SFuelCPUPStates.CPUPStatesFusion[1].CPUPStatePercentage.Requested)
                    {
                        // Persist the change.
                        Put(SFuelCPUPStates);
                    }
                    else
                    {
                        // Let us know the local value is not committed into the SCCAA.
                        OnPropertyChanged("MinCPUPState_Value_DC");
                    }
                }
                
            }
        }

        /// <summary>
        /// DC maximum from fusion entry 3, with the same write, read-back and Put-or-notify steps
        /// as MinCPUPState_Value_DC.
        /// </summary>
        public int MaxCPUPState_Value_DC
        {
            get
            {
                // Default result to -1 for debugging.
                int result = -1;

                // If we have a valid CCAA.
                if (null != SFuelCPUPStates)
                {
                    // Get value from CCAA.
                    result = SFuelCPUPStates.CPUPStatesFusion[3].CPUPStatePercentage.Requested;
                }

                return result;

            }

            set
            {
                if (null != SFuelCPUPStates)
                {
                    // Store data into the SCCAA
                    SFuelCPUPStates.CPUPStatesFusion[3].CPUPStatePercentage.Requested = value;

                    // If the Requested value was changed
                    if (value == SFuelCPUPStates.CPUPStatesFusion[3].CPUPStatePercentage.Requested)
                    {
                        // Persist the change.
                        Put(SFuelCPUPStates);
                    }
                    else
                    {
                        // Let us know the local value is not committed into the SCCAA.
                        OnPropertyChanged("MaxCPUPState_Value_DC");
                    }
                }
            }
        }

        /// <summary>
        /// AC minimum from fusion entry 0, with the same write, read-back and Put-or-notify steps
        /// as the DC properties.
        /// </summary>
        public int MinCPUPState_Value_AC
        {
            get
            {
                // Default result to -1 for debugging.
                int result = -1;

                // If we have a valid CCAA.
                if (null != SFuelCPUPStates)
                {
                    // Get value from CCAA.
                    result = SFuelCPUPStates.CPUPStatesFusion[0].CPUPStatePercentage.Requested;
                }

                return result;

            }

            set
            {
                if (null != SFuelCPUPStates)
                {
                    // Store data into the SCCAA
                    SFuelCPUPStates.CPUPStatesFusion[0].CPUPStatePercentage.Requested = value;

                    // If the Requested value was changed
                    if (value == SFuelCPUPStates.CPUPStatesFusion[0].CPUPStatePercentage.Requested)
                    {
                        // Persist the change.
                        Put(SFuelCPUPStates);
                    }
                    else
                    {
                        // Let us know the local value is not committed into the SCCAA.
                        OnPropertyChanged("MinCPUPState_Value_AC");
                    }
                }
            }
        }

        /// <summary>
        /// AC maximum from fusion entry 2, with the same write, read-back and Put-or-notify steps.
        /// </summary>
        public int MaxCPUPState_Value_AC
        {
            get
            {
                // Default result to -1 for debugging.
                int result = -1;

                // If we have a valid CCAA.
                if (null != SFuelCPUPStates)
                {
                    // Get value from CCAA.
                    result = SFuelCPUPStates.CPUPStatesFusion[2].CPUPStatePercentage.Requested;
                }

                return result;

            }

            set
            {
                if (null != SFuelCPUPStates)
                {
                    // Store data into the SCCAA
                    SFuelCPUPStates.CPUPStatesFusion[2].CPUPStatePercentage.Requested = value;

                    // If the Requested value was changed
                    if (value == SFuelCPUPStates.CPUPStatesFusion[2].CPUPStatePercentage.Requested)
                    {
                        // Persist the change.
                        Put(SFuelCPUPStates);
                    }
                    else
                    {
                        // Let us know the local value is not committed into the SCCAA.
                        OnPropertyChanged("MaxCPUPState_Value_AC");
                    }
                }
            }
        }
        /// <summary>
        /// Copies the sorted OS percentages as doubles into a new DoubleCollection on every read,
        /// so {5, 10, 15} becomes 5.0, 10.0, 15.0; empty when no object is latched.
        /// </summary>
        public DoubleCollection AvailableCPUPStatesOS
        {
            get
            {
                AvailableCPUPStates_ = new DoubleCollection();

                if (null != SFuelCPUPStates)
                {
                    if (null == AvailableCPUPStatesOS_Percentages)
                    {
                        PopulateAvailableCPUPStates();
                    }

                    foreach (int i in AvailableCPUPStatesOS_Percentages)
                    {
                        AvailableCPUPStates_.Add(i);
                    }
                }

                return AvailableCPUPStates_;
            }
        }
        /// <summary>
        /// Non-OS counterpart of AvailableCPUPStatesOS, rebuilt on each read in the same way.
        /// </summary>
        public DoubleCollection AvailableCPUPStates
        {
            get
            {
                AvailableCPUPStates_ = new DoubleCollection();

                if (null != SFuelCPUPStates)
                {
                    if(null == AvailableCPUPStates_Percentages)
                    {
                        PopulateAvailableCPUPStates();
                    }

                    foreach (int i in AvailableCPUPStates_Percentages)
                    {
                        AvailableCPUPStates_.Add(i);
                    }
                }

                return AvailableCPUPStates_;
            }
         }
         #endregion CPUPStates_DC
        #region CPUPStates_Binding
        /// <summary>
        /// Live DC minimum. The setter only stores and notifies, without persisting, and it also
        /// notifies Tooltip_MinCPUPState_Value_DC because that text is computed from this value.
        /// </summary>
        public int Current_MinCPUPState_Value_DC
        {
            get
            {
                return Current_MinCPUPState_Value_DC_;
            }
            set
            {
                Current_MinCPUPState_Value_DC_ = value;
                OnPropertyChanged("Current_MinCPUPState_Value_DC");
                OnPropertyChanged("Tooltip_MinCPUPState_Value_DC");
            }
        }

        public int Current_MaxCPUPState_Value_DC
        {
            get
            {
                return Current_MaxCPUPState_Value_DC_;
            }
            set
            {
                Current_MaxCPUPState_Value_DC_ = value;
                OnPropertyChanged("Current_MaxCPUPState_Value_DC");
                OnPropertyChanged("Tooltip_MaxCPUPState_Value_DC");
            }
        }

        /// <summary>
        /// AC counterpart, paired with Tooltip_MinCPUPState_Value_AC in the same way.
        /// </summary>
        public int Current_MinCPUPState_Value_AC
        {
            get
            {
                return Current_MinCPUPState_Value_AC_;
            }
            set
            {
                Current_MinCPUPState_Value_AC_ = value;
                OnPropertyChanged("Current_MinCPUPState_Value_AC");
                OnPropertyChanged("Tooltip_MinCPUPState_Value_AC");
            }
        }

        public int Current_MaxCPUPState_Value_AC
        {
            get
            {
                return Current_MaxCPUPState_Value_AC_;
            }
            set
            {
                Current_MaxCPUPState_Value_AC_ = value;
                OnPropertyChanged("Current_MaxCPUPState_Value_AC");
                OnPropertyChanged("Tooltip_MaxCPUPState_Value_AC");
            }
        }
        /// <summary>
        /// Concatenates the localized Minimum text, the live percentage and "%", then in frequency
        /// mode " (N MHz)". With the OS tables above, value 50 gives the resource text followed by
        /// "50% (1200 MHz)". SFuelCPUPStates is dereferenced without a null check, so an object
        /// must be latched before this is read.
        /// </summary>
        public string Tooltip_MinCPUPState_Value_DC
        {
            get
            {
                StringBuilder Tooltip = new StringBuilder(CPUPStatesResources.Minimum);

                Tooltip.Append(Current_MinCPUPState_Value_DC);

                Tooltip.Append("%");

                if (SFuelCPUPStates.AvailableCPUPStates.VisibleToPRIRETIA && !SFuelCPUPStates.CPUPStatesOS.VisibleToPRIRETIA)
                {
                    Tooltip.Append(" (");
                    // DC tooltips convert with the OS-side tables, matching
                    // CPUFrequencyPercentageRange_DC.
                    int frequency = ConvertPercentageToFrequency(Current_MinCPUPState_Value_DC, true);
                    Tooltip.Append(frequency);
                    Tooltip.Append(" MHz)");
                }

                return Tooltip.ToString();
            }
        }

        /// <summary>
        /// Same build as the minimum tooltip, with the localized Maximum text and the live DC
        /// maximum.
        /// </summary>
        public string Tooltip_MaxCPUPState_Value_DC
        {
            get
            {
                StringBuilder Tooltip = new StringBuilder(CPUPStatesResources.Maximum);

                Tooltip.Append(Current_MaxCPUPState_Value_DC);

                Tooltip.Append("%");
              
                if (SFuelCPUPStates.AvailableCPUPStates.VisibleToPRIRETIA && !SFuelCPUPStates.CPUPStatesOS.VisibleToPRIRETIA)
                {
                    Tooltip.Append(" (");
                    int frequency = ConvertPercentageToFrequency(Current_MaxCPUPState_Value_DC, true);
                    Tooltip.Append(frequency);
                    Tooltip.Append(" MHz)");
                }

                return Tooltip.ToString();
            }
        }

        public string Tooltip_MinCPUPState_Value_AC
        {
            get
            {
                StringBuilder Tooltip = new StringBuilder(CPUPStatesResources.Minimum);

                Tooltip.Append(Current_MinCPUPState_Value_AC);

                Tooltip.Append("%");

                if (SFuelCPUPStates.AvailableCPUPStates.VisibleToPRIRETIA && !SFuelCPUPStates.CPUPStatesOS.VisibleToPRIRETIA)
                {
                    Tooltip.Append(" (");
                    // AC tooltips convert with the non-OS tables, matching
                    // CPUFrequencyPercentageRange_AC.
                    int frequency = ConvertPercentageToFrequency(Current_MinCPUPState_Value_AC, false);
                    Tooltip.Append(frequency);
                    Tooltip.Append(" MHz)");
                }

                return Tooltip.ToString();
            }
        }

        public string Tooltip_MaxCPUPState_Value_AC
        {
            get
            {
                StringBuilder Tooltip = new StringBuilder(CPUPStatesResources.Maximum);

                Tooltip.Append(Current_MaxCPUPState_Value_AC);

                Tooltip.Append("%");

                if (SFuelCPUPStates.AvailableCPUPStates.VisibleToPRIRETIA && !SFuelCPUPStates.CPUPStatesOS.VisibleToPRIRETIA)
                {
                    Tooltip.Append(" (");
                    int frequency = ConvertPercentageToFrequency(Current_MaxCPUPState_Value_AC, false);
                    Tooltip.Append(frequency);
                    Tooltip.Append(" MHz)");
                }

                return Tooltip.ToString();
            }
        }
        #endregion CPUPStates_Binding
        #region DB_Wiring
        /// <summary>
        /// Create a new DB Page view model.
        /// </summary>
        /// <param name="name">The name of the task that owns this framework view object.</param>
        internal DB_FuelCPUPStatesPageViewModel(string name)
            : base(name)
        {
            // Done.
            return;
        }
        /// <summary>
        /// Empty override; sealed so derived classes cannot replace it.
        /// </summary>
        public sealed override void Destroy()
        {

        }
        #endregion DB_Wiring
        #region CPUPStates_Aspect_Wiring

        /// <summary>
        /// Property names that PopulateAspect re-notifies, grouped by feature; PopulateAspect
        /// raises notifications only for names listed in these arrays.
        /// </summary>
        private static readonly string[] CPUPStatesDetection_BindingLists =
        {
            "CPUPStates_IsEnabled",
            "CPUPStates_Visibility",
            "CPUPStatesTickBar_Visibility"
        };

        private static readonly string[] CPUPStates_ActivePowerPlan_BindingLists =
        {
            "ActivePowerPlan_IsEnabled",
            "ActivePowerPlan_Visibility",
            "ActivePowerPlanName"
        };

        private static readonly string[] CPUPStates_OnBattery_BindingLists =
        {
            "OnBattery_IsEnabled",
            "OnBattery_Visibility"
        };

        private static readonly string[] CPUPStates_PluggedIn_BindingLists =
        {
            "PluggedIn_IsEnabled",
            "PluggedIn_Visibility"
        };

        private static readonly string[] CPUPStates_FrequencyRange_BindingLists =
        {
            "CPUFrequencyPercentageRange_DC",
            "CPUFrequencyPercentageRange_AC"
        };

        /// <summary>
        /// Names whose getters read the lazily built percentage tables; PopulateAspect notifies
        /// them after PopulateAvailableCPUPStates has run.
        /// </summary>
        private static readonly string[] CPUPStates_BindingList = 
        {
            "MinCPUPState",
            "MaxCPUPState",
            "MinCPUPStateOS",
            "MaxCPUPStateOS",
            "AvailableCPUPStates",
            "AvailableCPUPStatesOS"
        };

        private static readonly string[] CPUPStates_DC_BindingList =
        {
            "MinCPUPState_Value_DC",
            "MaxCPUPState_Value_DC"
        };

        private static readonly string[] CPUPStates_AC_BindingList =
        {
            "MinCPUPState_Value_AC",
            "MaxCPUPState_Value_AC"
        };
        /// <summary>
        /// Setup the initial UI for the CPUPStates Page whenever the Aspect detects a change in the framework.
        /// The method does not handle threading.
        /// </summary>
        /// <param name="newSCCAA">The SCCAA object created and maintained by the aspect.</param>
        internal void PopulateAspect(SFuelCPUPStates newSCCAA)
        {
            // Latch onto the new SCCAA
            SFuelCPUPStates = newSCCAA;

            // Make sure a SCCAA is present.
            if (null != SFuelCPUPStates)
            {
                // Reset any immutable features.
                AvailableCPUPStates_Percentages = null;
                // AvailableCPUPStates_Percentages is already nulled, so
                // PopulateAvailableCPUPStates rebuilds. The frequency lists are nulled because
                // that method refills them only while they are null.
                // AvailableCPUPStatesOS_Percentages is reassigned by both mode branches, so it
                // needs no reset here.
                AvailableCPUPStates_Frequencies = null;
                AvailableCPUPStatesOS_Frequencies = null;

                // Built before any notification so the getters raised below find ready tables; in
                // an invalid mode this reaches the error reporter before any property is notified.
                PopulateAvailableCPUPStates();

                foreach (string item in CPUPStatesDetection_BindingLists)
                {
                    OnPropertyChanged(item);
                }

                // Copied before the power plan group is notified so the ActivePowerPlanName
                // binding reads the new name.
                ActivePowerPlanName_ = SFuelCPUPStates.ActivePowerPlan.PowerPlanName.Current;
                foreach (string item in CPUPStates_ActivePowerPlan_BindingLists)
                {
                    OnPropertyChanged(item);
                }

                foreach (string item in CPUPStates_OnBattery_BindingLists)
                {
                    OnPropertyChanged(item);
                }

                foreach (string item in CPUPStates_PluggedIn_BindingLists)
                {
                    OnPropertyChanged(item);
                }

                // Range texts are notified after the tables exist, since frequency-mode text
                // converts through them.
                foreach (string item in CPUPStates_FrequencyRange_BindingLists)
                {
                    OnPropertyChanged(item);
                }

                foreach (string item in CPUPStates_BindingList)
                {
                    OnPropertyChanged(item);
                }

                foreach (string item in CPUPStates_DC_BindingList)
                {
                    OnPropertyChanged(item);
                }

                foreach (string item in CPUPStates_AC_BindingList)
                {
                    OnPropertyChanged(item);
                }

                // Seeding the live values last copies the stored Requested percentages and,
                // through each setter, notifies the matching tooltip, which needs the tables built
                // above.
                Current_MinCPUPState_Value_DC = MinCPUPState_Value_DC;
                Current_MaxCPUPState_Value_DC = MaxCPUPState_Value_DC;
                Current_MinCPUPState_Value_AC = MinCPUPState_Value_AC;
                Current_MaxCPUPState_Value_AC = MaxCPUPState_Value_AC;
            }
            // Done?
            return;
        }
        /// <summary>
        /// Builds the tables only while AvailableCPUPStates_Percentages is null, so later calls do
        /// nothing until PopulateAspect resets it. A latched object is required, since
        /// SFuelCPUPStates is dereferenced without a null check.
        /// </summary>
        private void PopulateAvailableCPUPStates()
        {
            if(null == AvailableCPUPStates_Percentages)
            {
                // Populate the range of values that we support up front.
                // Get the SCCAA and populate it with default info.

                // Populate AvailableCPUPStates and CPUPStatesOS depending on OS-CCC usability
                if(true == SFuelCPUPStates.AvailableCPUPStates.VisibleToPRIRETIA && false == SFuelCPUPStates.CPUPStatesOS.VisibleToPRIRETIA)
                {
                    // Frequency mode: the dictionaries' values give percentages and their keys
                    // give MHz. Each list is sorted on its own, which pairs them by rank.
                    AvailableCPUPStates_Percentages = new List<int>(SFuelCPUPStates.AvailableCPUPStates.AvailableCPUPStatesProperty.Current.Values);
                    AvailableCPUPStatesOS_Percentages = new List<int>(SFuelCPUPStates.AvailableCPUPStatesOS.AvailableCPUPStatesProperty.Current.Values);

                    if (null == AvailableCPUPStates_Frequencies)
                    {
                        // Keys are taken only while the list is null, which is why PopulateAspect
                        // nulls it first.
                        AvailableCPUPStates_Frequencies = new List<int>(SFuelCPUPStates.AvailableCPUPStates.AvailableCPUPStatesProperty.Current.Keys);
                        AvailableCPUPStates_Frequencies.Sort();
                    }

                    if(null == AvailableCPUPStatesOS_Frequencies)
                    {
                        AvailableCPUPStatesOS_Frequencies = new List<int>(SFuelCPUPStates.AvailableCPUPStatesOS.AvailableCPUPStatesProperty.Current.Keys);
                        AvailableCPUPStatesOS_Frequencies.Sort();
                    }                    
                }
                else if (false == SFuelCPUPStates.AvailableCPUPStates.VisibleToPRIRETIA && true == SFuelCPUPStates.CPUPStatesOS.VisibleToPRIRETIA)
                {
                    // Percent mode: both percentage lists get the same generated steps and the
                    // frequency lists are left untouched, so percentages are shown without
                    // conversion.
                    AvailableCPUPStates_Percentages = new List<int>();
                    AvailableCPUPStatesOS_Percentages = new List<int>();

                    // Use the OS values as there is no info on the supported CPU Frequencies
                    int Step = SFuelCPUPStates.CPUPStatesOS.Step.Current;

                    // If we go negative, it doesn't appear to be graceful.
                    int Min = SFuelCPUPStates.CPUPStatesOS.Min.Current;

                    // If we go above 100 we get a wonky display.
                    int Max = SFuelCPUPStates.CPUPStatesOS.Max.Current;

                    // A Step of zero or less would keep the loop below from ever passing Max, so
                    // it is refused.
                    if (0 < Step)
                    {
                        // Steps from Min and includes Max only when it lands exactly: Min 0, Max
                        // 100, Step 25 gives 0, 25, 50, 75, 100, while Step 30 gives 0, 30, 60,
                        // 90.
                        for (int i = Min; i <= Max; i += Step)
                        {
                            AvailableCPUPStates_Percentages.Add(i);
                            AvailableCPUPStatesOS_Percentages.Add(i);
                        }
                    }
                    else
                    {
                        LogMessages.ReportErrorAndThrowException("Step value in shared is not valid = " + Step);
                    }                    
                }
                else
                {
                    LogMessages.ReportErrorAndThrowException("Usability is not set correctly for CPUPStatesOS and AvailableCPUPStates features!");
                }

                // The null checks cover the error branch if the reporter returns. In frequency
                // mode this sort aligns the percentages with the separately sorted frequencies; in
                // percent mode the lists are already ascending for a positive Step.
                if (null != AvailableCPUPStates_Percentages)
                {
                    AvailableCPUPStates_Percentages.Sort();
                }

                if (null != AvailableCPUPStatesOS_Percentages)
                {
                    AvailableCPUPStatesOS_Percentages.Sort();
                }
            }
        }
        /// <summary>
        /// Maps a percentage to MHz by position: its index in the sorted percentage list picks the
        /// entry at the same index in the sorted frequency list. Percentages {25, 50, 100} with
        /// frequencies {800, 1600, 3200} map 50 to 1600. The percentage must be present, since
        /// IndexOf otherwise returns -1 and the list indexer throws ArgumentOutOfRangeException.
        /// </summary>
        private int ConvertPercentageToFrequency(int percentage, bool useOSFrequency = false)
        {
            // PopulateAvailableCPUPStates works only while AvailableCPUPStates_Percentages is
            // null, so these two calls fill the tables only before the first build.
            if (null == AvailableCPUPStates_Percentages && null == AvailableCPUPStates_Frequencies)
            {
                PopulateAvailableCPUPStates();
            }

            if(true == useOSFrequency && null == AvailableCPUPStatesOS_Frequencies)
            {
                PopulateAvailableCPUPStates();
            }

            int index;
            int frequency;
                
            // useOSFrequency true reads the OS-side pair; false, the default, reads the
            // AvailableCPUPStates pair.
            if (useOSFrequency)
            {
                index = AvailableCPUPStatesOS_Percentages.IndexOf(percentage);
                frequency = AvailableCPUPStatesOS_Frequencies[index];
            }
            else
            {
                index = AvailableCPUPStates_Percentages.IndexOf(percentage);
                frequency = AvailableCPUPStates_Frequencies[index];
            }

            return frequency;
        }
        #endregion CPUPStates_Aspect_Wiring
    }
}
