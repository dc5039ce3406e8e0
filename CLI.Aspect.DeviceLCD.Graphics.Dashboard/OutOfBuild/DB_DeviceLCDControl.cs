/*
 * Base for the device LCD page controls. The constructor builds a WinForms host view model, hands
 * it with the selector dictionary to the graphics aspect controller, and keeps a typed reference
 * for subclasses. Initialize_Client stores the aspect arguments that some subclasses require
 * before they show. Destroy_Client runs the subclass teardown first and then destroys and clears
 * the host.
 */
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;
using System.Collections.Generic;

namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Dashboard
{
    /// <summary>
    /// A specialized DB_DeviceLCD class intended to allow for the extension of all other DB_DeviceLCD classes
    /// This provides the ability to easily incorporate this aspect into as many pages or windows as required.
    /// </summary>
    internal abstract class DB_DeviceLCDControl : DB_GraphicsAspectVMController
    {
        #region Constructors and Finalizer

        internal DB_DeviceLCDControl(string name_) :
            base(new DBPageWinformHostViewModel("DBPageWinformHostViewModel"), new List<string> { DB_Controller_Selector_Dictionary }, name_, null, PageScopeLevel.Aspect)
        {
            // The "as" cast gives null if the base holds another view model type. Subclasses check
            // for null before using it.
            DBPageWinformHostViewModel_ = ViewModel as DBPageWinformHostViewModel;
        }

        #endregion

        #region Client Methods

        internal void Initialize_Client(DB_DeviceLCDControlArgs deviceLCDControlArgs_)
        {
            // Both the arguments object and its aspect must be set, or this reports and throws.
            if (deviceLCDControlArgs_ == null) { LogMessages.ReportNullArgumentAndThrowException("_deviceLCDControlArgs"); }
            if (deviceLCDControlArgs_.iDBAspect == null) { LogMessages.ReportNullArgumentAndThrowException("_deviceLCDControlArgs.iDBAspect"); }

            deviceLCDControlArgs = deviceLCDControlArgs_;
        }

        internal void Destroy_Client()
        {
            // Subclass teardown runs while the host view model is still alive.
            Control_Destroy();

            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Destroy();
                // Once this is cleared, later DoShow and DoHide calls skip the host entirely.
                DBPageWinformHostViewModel_ = null;
            }
        }

        /// <summary>
        /// Subclasses declare their own static Cleanup_Client that hides this one. A call made
        /// through this base type name reaches this method and throws.
        /// </summary>
        internal static void Cleanup_Client()
        {
            LogMessages.ReportErrorAndThrowException("Cleanup_Client is not implemented for this control!");
        }

        #endregion

        #region Instance Methods

        protected internal abstract void Control_Destroy();

        #endregion

        #region Instance Fields

        internal DBPageWinformHostViewModel DBPageWinformHostViewModel_;

        protected DB_DeviceLCDControlArgs deviceLCDControlArgs;

        #endregion

        #region Static Fields

        /// <summary>
        /// A WPF pack URI naming a resource dictionary, passed as the only entry in the list given
        /// to the base constructor.
        /// </summary>
        private static readonly string DB_Controller_Selector_Dictionary = "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";

        #endregion
    }
}
