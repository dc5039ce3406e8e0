/*
 * Connects the FPS page view model to the SFPS aspect in both directions. User actions arrive as
 * relay commands, and each copies a bound view model value into the matching Requested field of
 * the AC or DC settings; it calls Put only when the value actually changed. The default command
 * resets both sides at once. New aspect values flow the other way through DoAspectValueChanges,
 * which rewrites every view model property from the SFPS it receives. AtDefault and ShowDefault
 * tell the base class whether a reset is needed and whether it is offered.
 */
using System.Windows;

using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

using VELVIVEX.CLI.Foundation;

using VELVIVEX.CLI.Caste.Graphics.Shared;

using VELVIVEX.CLI.Aspect.FPS.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.FPS.Graphics.Dashboard
{
    internal sealed class DB_FPSPageViewModelController : DBPageViewModelController
    {
        /// <summary>
        /// Casts the base SAspect to SFPS, giving null when no aspect is attached or it is of
        /// another type; every command checks for this first.
        /// </summary>
        private SFPS SFPS { get { return this.SAspect is SFPS ? this.SAspect as SFPS : null; } }

        internal readonly DB_FPSPageViewModel DB_FPSPageViewModel;

        /// <summary>
        /// The view model is created inline for the base constructor and then read back through
        /// ViewModel, so both refer to the same instance.
        /// </summary>
        internal DB_FPSPageViewModelController(string name, IDBAspect iDBAspect)
            : base(new DB_FPSPageViewModel("DB_FPSPageViewModel"), name, null, DBPageViewModelController_Notification_Type.DBAspect_Changes)
        {
            DB_FPSPageViewModel = ViewModel as DB_FPSPageViewModel;

            // Each command ignores its parameter and reads the bound view model property instead.
            DB_FPSPageViewModel.Default_Command = new RelayCommand(Default_Command_Execute);

            DB_FPSPageViewModel.GlobalACFPS_IsChecked_Command = new RelayCommand(GlobalACFPS_IsChecked_Command_Execute);
            DB_FPSPageViewModel.GlobalDCFPS_IsChecked_Command = new RelayCommand(GlobalDCFPS_IsChecked_Command_Execute);
            DB_FPSPageViewModel.GlobalACFPS_Value_Command = new RelayCommand(GlobalACFPS_Value_Command_Execute);
            DB_FPSPageViewModel.GlobalDCFPS_Value_Command = new RelayCommand(GlobalDCFPS_Value_Command_Execute);
            
            // The platform is set only for a graphics caste; otherwise CurrentPlatform keeps its
            // default value.
            if (iDBAspect.Adapter.Caste.SCaste is SGraphicsCaste)
            {
                DB_FPSPageViewModel.CurrentPlatform = (iDBAspect.Adapter.Caste.SCaste as SGraphicsCaste).Platform.Platform.Current;
            }
        }

        protected sealed override void DoDestroy()
        {
            // Destroys the view model before the base teardown runs.
            DB_FPSPageViewModel.Destroy();
            
            base.DoDestroy();
        }

        protected sealed override bool AtDefault()
        {
            // With no SFPS attached, the page counts as at default; otherwise both the AC and the
            // DC settings must be at default.
            bool _atDefault = true;

            if (this.SFPS != null)
            {
                _atDefault = this.SFPS.GlobalACFPSSettings.AtDefault() && this.SFPS.GlobalDCFPSSettings.AtDefault();
            }

            return _atDefault;
        }

        protected sealed override bool ShowDefault()
        {
            //   Default is allowed at anytime by User
            return true;
        }

        // ------------------------------------------------------------
        // Default Command
        // ------------------------------------------------------------
        #region Default Command

        public void Default_Command_Execute(object param)
        {
            // Records whether either side was reset, so the aspect is put at most once. For
            // example, with AC at default and DC changed, only DC is reset and Put is called once.
            bool ValueChanged = false;

            if (this.SFPS != null)
            {
                if (!this.SFPS.GlobalACFPSSettings.AtDefault())
                { 
                    this.SFPS.GlobalACFPSSettings.Want.Requested = this.SFPS.GlobalACFPSSettings.Want.Default;
                    this.SFPS.GlobalACFPSSettings.CheckedStatus.Requested = this.SFPS.GlobalACFPSSettings.CheckedStatus.Default;

                    ValueChanged = true;
                }

                if (!this.SFPS.GlobalDCFPSSettings.AtDefault())
                {
                    this.SFPS.GlobalDCFPSSettings.Want.Requested = this.SFPS.GlobalDCFPSSettings.Want.Default;
                    this.SFPS.GlobalDCFPSSettings.CheckedStatus.Requested = this.SFPS.GlobalDCFPSSettings.CheckedStatus.Default;

                    ValueChanged = true;
                }

                if (ValueChanged)
                {
                    this.Put(this.SFPS);
                }
            }
        }

        #endregion

        // ------------------------------------------------------------
        // CheckBox Checked Command
        // ------------------------------------------------------------
        #region Checked Commands
        public void GlobalACFPS_IsChecked_Command_Execute(object param)
        {
            if (this.SFPS == null)
            {
                return;
            }

            // Compares first, so an unchanged checkbox state causes no Put; for example, Requested
            // true and FPS_ACEnabled true does nothing.
            if (this.SFPS.GlobalACFPSSettings.CheckedStatus.Requested != this.DB_FPSPageViewModel.FPS_ACEnabled)
            {
                this.SFPS.GlobalACFPSSettings.CheckedStatus.Requested = this.DB_FPSPageViewModel.FPS_ACEnabled;

                Put(this.SFPS);
            }
        }

        public void GlobalDCFPS_IsChecked_Command_Execute(object param)
        {
            if (this.SFPS == null)
            {
                return;
            }

            // Works the same as the AC handler, applied to the DC settings and FPS_DCEnabled.
            if (this.SFPS.GlobalDCFPSSettings.CheckedStatus.Requested != this.DB_FPSPageViewModel.FPS_DCEnabled)
            {
                this.SFPS.GlobalDCFPSSettings.CheckedStatus.Requested = this.DB_FPSPageViewModel.FPS_DCEnabled;

                Put(this.SFPS);
            }
        }


        #endregion

        #region Value Command

        public void GlobalACFPS_Value_Command_Execute(object param)
        {
            if (this.SFPS == null)
            {
                return;
            }

            // Writes the bound FPS_ACCurrent into Want.Requested and puts the aspect only when the
            // two differ; the value is not checked against FPS_ACMinimum or FPS_ACMaximum here.
            if (this.SFPS.GlobalACFPSSettings.Want.Requested != this.DB_FPSPageViewModel.FPS_ACCurrent)
            {
                this.SFPS.GlobalACFPSSettings.Want.Requested = this.DB_FPSPageViewModel.FPS_ACCurrent;

                Put(this.SFPS);
            }
        }

        public void GlobalDCFPS_Value_Command_Execute(object param)
        {
            if (this.SFPS == null)
            {
                return;
            }

            // The DC counterpart, driven by FPS_DCCurrent.
            if (this.SFPS.GlobalDCFPSSettings.Want.Requested != this.DB_FPSPageViewModel.FPS_DCCurrent)
            {
                this.SFPS.GlobalDCFPSSettings.Want.Requested = this.DB_FPSPageViewModel.FPS_DCCurrent;

                Put(this.SFPS);
            }
        }

        #endregion

        protected sealed override void DoAspectValueChanges(SCCAA newSCCAA)
        {
            // ------------------------------------------------------------
            //  ViewMode acts on new values
            // ------------------------------------------------------------
            SFPS _SFPS = newSCCAA as SFPS;
            // An argument that is not an SFPS is ignored and leaves the view model unchanged.
            if (_SFPS != null)
            {
                // Help shows only when neither side is active. For example, AC inactive and DC
                // active gives Collapsed here and sets FPS_Allowed to true below.
                this.DB_FPSPageViewModel.ShowHelp = _SFPS.GlobalACFPSSettings.Active || _SFPS.GlobalDCFPSSettings.Active ? Visibility.Collapsed : Visibility.Visible;
                this.DB_FPSPageViewModel.FPS_Allowed = _SFPS.GlobalACFPSSettings.Active || _SFPS.GlobalDCFPSSettings.Active;
                // Each side's controls are collapsed when its settings are not VisibleToPRIRETIA;
                // the enabled flag and the current value mirror the Requested fields.
                this.DB_FPSPageViewModel.FPS_ACVisible = _SFPS.GlobalACFPSSettings.VisibleToPRIRETIA ? Visibility.Visible : Visibility.Collapsed;
                this.DB_FPSPageViewModel.FPS_ACEnabled = _SFPS.GlobalACFPSSettings.CheckedStatus.Requested;
                this.DB_FPSPageViewModel.FPS_ACCurrent = _SFPS.GlobalACFPSSettings.Want.Requested;
                // The value range and step come straight from Want, so a change in the aspect's
                // bounds reaches the view on the next update.
                this.DB_FPSPageViewModel.FPS_ACMinimum = _SFPS.GlobalACFPSSettings.Want.Min;
                this.DB_FPSPageViewModel.FPS_ACMaximum = _SFPS.GlobalACFPSSettings.Want.Max;
                this.DB_FPSPageViewModel.FPS_ACStep = _SFPS.GlobalACFPSSettings.Want.Step;

                this.DB_FPSPageViewModel.FPS_DCVisible = _SFPS.GlobalDCFPSSettings.VisibleToPRIRETIA ? Visibility.Visible : Visibility.Collapsed;
                this.DB_FPSPageViewModel.FPS_DCEnabled = _SFPS.GlobalDCFPSSettings.CheckedStatus.Requested;
                this.DB_FPSPageViewModel.FPS_DCCurrent = _SFPS.GlobalDCFPSSettings.Want.Requested;
                this.DB_FPSPageViewModel.FPS_DCMinimum = _SFPS.GlobalDCFPSSettings.Want.Min;
                this.DB_FPSPageViewModel.FPS_DCMaximum = _SFPS.GlobalDCFPSSettings.Want.Max;
                this.DB_FPSPageViewModel.FPS_DCStep = _SFPS.GlobalDCFPSSettings.Want.Step;
            }

        }
    }
}
