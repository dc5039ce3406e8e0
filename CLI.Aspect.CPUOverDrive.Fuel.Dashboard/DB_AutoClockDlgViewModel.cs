/*
 * View model for the auto-clock dialog, reading display values from a CPU overdrive snapshot and
 * offering commands that start or abort auto-tuning. PopulateAspect swaps in each new snapshot. If
 * that snapshot reports tuning finished or abort requested, it shows a reboot message, triggers a
 * reboot once, and raises change notifications for every bound property. The start and abort
 * commands both follow the same order: set request fields on the snapshot, Put the snapshot back
 * to its aspect, then call the aspect's start or abort method. A static flag shared by all
 * instances ensures the reboot prompt appears at most once.
 */
using System;
using System.Windows.Input;
using VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.Localization.Foundation.Private.Fuel;
using VELVIVEX.LOG.Foundation;
using System.Windows;
using VELVIVEX.LOG.Foundation.Private;
using CPUOD_Result = VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Shared.Result;



namespace VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Dashboard
{
    public class DB_AutoClockDlgViewModel : DBPageViewModel
    {
        /// <summary>
        /// Static, so it is shared by every dialog view model; nothing here resets it, so after one
        /// reboot prompt no later instance prompts again.
        /// </summary>
        static private bool bMsgShown = false;

        /// <summary>
        /// Each entry must match a property name below exactly, since PopulateAspect raises
        /// PropertyChanged only for the names listed here.
        /// </summary>
        private static readonly string[] Aspect_BindingLists = new string[] { "Current_Clock", "Current_Multiplier", "Current_Voltage", "Current_Progress", "Test_Duration", "Number_Of_Clocks" };

        private SCPUOverDrive sCPUOverDrive;
        private ICPUOverDrive iCPUOverDrive = null;


        public string Current_Clock
        {
            get
            {

                string sCurrent = "";
                // Returns an empty string when there is no snapshot or the reading is zero, so the
                // field shows blank instead of "0".
                if (null != sCPUOverDrive)
                {

                    if (sCPUOverDrive.CPUSettings.CurrentFrequency.Current != 0)
                    {
                        sCurrent = sCPUOverDrive.CPUSettings.CurrentFrequency.Current.ToString();
                    }
                }
                return (sCurrent);

            }
        }
        public string Current_Multiplier
        {
            get
            {

                string sCurrent = "";
                if (null != sCPUOverDrive)
                {

                    if (sCPUOverDrive.CPUSettings.CurrentFrequency.Current != 0)
                    {
                        sCurrent = sCPUOverDrive.CPUSettings.CurrentMultiplier.Current.ToString();
                    }
                }
                return (sCurrent);

            }
        }
        public string Current_Voltage
        {
            get
            {
                string sCurrent = "";
                if (null != sCPUOverDrive)
                {

                    if (sCPUOverDrive.CPUSettings.CurrentVoltage.Current != 0)
                    {
                        sCurrent = sCPUOverDrive.CPUSettings.CurrentVoltage.Current.ToString();
                    }
                }
                return (sCurrent);

            }
        }
        public int Test_Duration
        {
            get
            {
                Int32 Seconds = 0;
                if (null != sCPUOverDrive)
                {
                    Seconds = sCPUOverDrive.TestDuration.Value.Current;
                }
                return Seconds;
            }
        }
        public int Current_Progress
        {
            get
            {
                Int32 Percent = 0;
                if (null != sCPUOverDrive)
                {
                    Percent = sCPUOverDrive.AutoTuneProgress.Value.Current;
                }
                return Percent;
            }
        }
        public int Number_Of_Clocks
        {
            get
            {
                Int32 Number = 0;
                if (null != sCPUOverDrive)
                {
                    Number = sCPUOverDrive.OverdriveSettings.CountOfOverdrivedSettings.Current;
                    // A negative count is clamped, so a reported -1 is displayed as 0.
                    if (Number < 0)
                        Number = 0;
                }
                return Number;
            }
        }

        private ICommand StartButtonCommand_;
        public ICommand StartButtonCommand
        {
            get
            {
                return StartButtonCommand_;
            }
        }

        private ICommand AbortButtonCommand_;
        public ICommand AbortButtonCommand
        {
            get
            {
                return AbortButtonCommand_;
            }
        }

        private IComponent iRunTime = DBUI.Runtime;

        internal DB_AutoClockDlgViewModel(string name, SCPUOverDrive sCPUOverDrive_)
            : base(name)
        {
            sCPUOverDrive = sCPUOverDrive_;
            // The command handlers call through this reference, so the aspect must implement
            // ICPUOverDrive; the constructor also dereferences sCPUOverDrive_, so it must not be
            // null.
            iCPUOverDrive = sCPUOverDrive_.IAspect as Shared.ICPUOverDrive;
            StartButtonCommand_ = new RelayCommand(btnStart_Click);
            AbortButtonCommand_ = new RelayCommand(btnAbort_Click);
        }
        public sealed override void Destroy()
        {

        }

        internal void PopulateAspect(SCPUOverDrive newSCCAA)
        {
            // The field is replaced even by null; in that case no notifications are raised and the
            // bound values keep their last shown state.
            sCPUOverDrive = newSCCAA;
            if (null != sCPUOverDrive)
            {
                //Auto Tune completed or Rebooting needed
                if (CPUOD_Result.tsFinish == sCPUOverDrive.AutoTuneResult.Want.Current)
                {
                    // The finish and abort checks share one flag, so when both hold in a single
                    // snapshot only one message and one reboot request happen; MessageBox.Show
                    // blocks until dismissed, and only then is the reboot requested.
                    if (!bMsgShown)
                    {
                        bMsgShown = true;
                        MessageBox.Show(VELVIVEX.Localization.Foundation.Private.Fuel.CPUOverDrive.RebootMessage);
                        Utilities.RebootSystem(false);
                    }
                }
                if (sCPUOverDrive.AutoTuneAbort.Want.Requested) //abort pressed
                {
                    if (!bMsgShown)
                    {
                        bMsgShown = true;
                        MessageBox.Show(VELVIVEX.Localization.Foundation.Private.Fuel.CPUOverDrive.RebootMessage);
                        Utilities.RebootSystem(false);
                    }
                }
                // Notifications are raised after the reboot checks, for every property name in
                // Aspect_BindingLists.
                foreach (string s in Aspect_BindingLists)
                {
                    OnPropertyChanged(s);
                }
            }
        }

        private void btnStart_Click(object param)
        {
            // The request fields are written and sent with Put before StartAutoTune is called, so
            // the aspect holds the running state before the start call.
            sCPUOverDrive.AutoTuneRequest.Want.Requested = true;
            sCPUOverDrive.AutoTuneResult.Want.Requested = CPUOD_Result.tsRunning;
            sCPUOverDrive.IAspect.Put(sCPUOverDrive);  //Put 
            iCPUOverDrive.StartAutoTune();
        }

        private void btnAbort_Click(object param)
        {

            // Clearing the request matters to the page controller, which closes open dialogs only
            // when no auto-tune request is set; the abort flag then leads PopulateAspect to the
            // reboot prompt once a snapshot carries it back.
            sCPUOverDrive.AutoTuneRequest.Want.Requested = false;
            sCPUOverDrive.AutoTuneAbort.Want.Requested = true;
            sCPUOverDrive.IAspect.Put(sCPUOverDrive);  //Put 
            iCPUOverDrive.AbortAutoTune();
        }
    }
}
