/*
 * Dashboard page controllers for a TV device, with one sealed subclass per page: colour
 * correction, formats, image quality and screen adjustment. The abstract base builds a WinForms
 * host view model tied to a selector resource dictionary. Initialize_Client must store args with a
 * non-null iDBAspect before a page's DoShow needs them. Each subclass keeps one static form shared
 * by all its instances. That form is created in the first DoShow from that instance's args and
 * view model, then set as the host's form and shown, and DoHide only hides the node.
 * Destroy_Client releases one instance's state, while each subclass's static Cleanup_Client
 * disposes the shared form.
 */
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;
using System.Collections.Generic;

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Dashboard
{
    internal abstract class DB_DeviceTVControl : DB_GraphicsAspectVMController
    {
        /// <summary>
        /// Set only by Initialize_Client and cleared by Destroy_Client; subclasses read it in
        /// DoShow, so it is null before initialisation and after destruction.
        /// </summary>
        protected internal DB_DeviceTVControlArgs db_DeviceTVControlArgs;


        /// <summary>
        /// Pack URI of a resource dictionary in the CLI.Caste.Graphics.Dashboard assembly; it is
        /// the only dictionary handed to the base constructor.
        /// </summary>
        static readonly string DB_Controller_Selector_Dictionary = @"pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";


        internal DBPageWinformHostViewModel DBPageWinformHostViewModel_;


        internal DB_DeviceTVControl(string name)
            : base(new DBPageWinformHostViewModel("DBPageWinformHostViewModel"), new List<string> { DB_Controller_Selector_Dictionary }, name, null)
        {

            // The as-cast gives null if the base's ViewModel is not of this type, which is why the
            // other members test DBPageWinformHostViewModel_ before using it.
            DBPageWinformHostViewModel_ = ViewModel as DBPageWinformHostViewModel;                        
        }
      
        
        internal void Initialize_Client(DB_DeviceTVControlArgs _deviceTVControlArgs)
        {
            // Both the args object and its iDBAspect are checked through LogMessages before
            // storing, since the colour-correction page dereferences iDBAspect.SAspect when shown.
            if (_deviceTVControlArgs == null)
                LogMessages.ReportNullArgumentAndThrowException("_deviceTVControlArgs");

            if (_deviceTVControlArgs.iDBAspect == null)
                LogMessages.ReportNullArgumentAndThrowException("_deviceTVControlArgs.iDBAspect");
            db_DeviceTVControlArgs = _deviceTVControlArgs;                                    
        }


        internal void Destroy_Client()
        {
            // Only per-instance state is released here; the subclasses' static forms outlive this
            // call and are released by their own Cleanup_Client.
            db_DeviceTVControlArgs = null;
            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Destroy();
                DBPageWinformHostViewModel_ = null;
            }                        
        }
        /// <summary>
        /// Empty; each subclass declares its own static Cleanup_Client with new, so a call through
        /// DB_DeviceTVControl.Cleanup_Client disposes no form.
        /// </summary>
        internal static void Cleanup_Client()
        {

        }
                
    }

    internal sealed class DB_DeviceTVColourCorrectionControl : DB_DeviceTVControl
    {        
        /// <summary>
        /// One form shared by every instance of this class, built with the view model of the first
        /// instance that shows it.
        /// </summary>
        static DevicePropertyColourCorrectionForm mainForm;

        internal DB_DeviceTVColourCorrectionControl(string name)
            : base(name)
        {
        }

        protected override void DoShow(IDBTreePage nodeToShow)
        {
            if (nodeToShow == null) LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            if(db_DeviceTVControlArgs == null) LogMessages.ReportNullObjectAndThrowException("db_DeviceTVControlArgs ");
            if(mainForm == null)
            {
                mainForm = new DevicePropertyColourCorrectionForm(DBPageWinformHostViewModel_);                
            }
            if (DBPageWinformHostViewModel_ != null)
            {
                // The form is assigned before Show so the host displays it; because the form is
                // shared, each show points this host at the same form instance.
                DBPageWinformHostViewModel_.IDBPageForm = mainForm;
                DBPageWinformHostViewModel_.Show(nodeToShow);
            }


            // The as-cast yields null when SAspect is not an SDeviceTV, and the member access
            // below would then throw NullReferenceException.
            Aspect.DeviceTV.Graphics.Shared.SDeviceTV sdevicetv = db_DeviceTVControlArgs.iDBAspect.SAspect as Aspect.DeviceTV.Graphics.Shared.SDeviceTV;
            // The form is temporarily disabled when either video mode flag is set: Current false
            // and Requested true gives true, while both false gives false. This runs on every
            // show, after the host has shown the page.
            mainForm.SetTempDisabled(
                    (sdevicetv.ScreenAdjustment.VideoMode.Current || sdevicetv.ScreenAdjustment.VideoMode.Requested)                    
                );
        }

        protected override void DoHide(IDBTreePage nodeToHide)
        {
            if (nodeToHide == null) LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Hide(nodeToHide);
            }
        }

        internal static new void Cleanup_Client()
        {
            if(mainForm != null)
            {
                // Disposing and nulling lets the next DoShow build a fresh form.
                mainForm.Dispose();
                mainForm = null;
            }
        }

    }



    internal sealed class DB_DeviceTVControlArgs
    {
        internal IDBAspect iDBAspect;
        

        internal DB_DeviceTVControlArgs()
        {
            this.iDBAspect = null;
        }

        /// <summary>
        /// True for a fresh instance, since the constructor sets iDBAspect to null.
        /// </summary>
        internal bool AreFieldsNull()
        {
            return (null == iDBAspect);
        }
    }    

    internal sealed class DB_DeviceTVFormatsControl : DB_DeviceTVControl
    {
        private static FormatSelectionForm formatSelectionForm; 

        public DB_DeviceTVFormatsControl(string name) : base(name) { }

        protected override void DoShow(IDBTreePage nodeToShow)
        {
            if (nodeToShow == null)
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            if (db_DeviceTVControlArgs == null)
                LogMessages.ReportNullArgumentAndThrowException("db_DeviceTVControlArgs");

            if (formatSelectionForm == null)
            {
                // Unlike the colour-correction form, this form also receives the args; being
                // static, it keeps the args of the instance that first showed it.
                formatSelectionForm = new FormatSelectionForm(db_DeviceTVControlArgs, this.DBPageWinformHostViewModel_);
            }

            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.IDBPageForm = formatSelectionForm;
                DBPageWinformHostViewModel_.Show(nodeToShow);
            }
        }

        protected override void DoHide(IDBTreePage nodeToHide)
        {
            if (nodeToHide == null)
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");

            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Hide(nodeToHide);
            }
        }

        internal static new void Cleanup_Client()
        {
            if (formatSelectionForm != null)
            {
                formatSelectionForm.Dispose();
                formatSelectionForm = null;
            }
        }
    }

    internal sealed class DB_DeviceTVImageQualityControl : DB_DeviceTVControl
    {
        /// <summary>
        /// Shared across instances and built once in DoShow from the first caller's args and view
        /// model.
        /// </summary>
        private static ImageQualityForm imageQualityForm;

        public DB_DeviceTVImageQualityControl(string name) : base(name) { }

        protected override void DoShow(IDBTreePage nodeToShow)
        {
            if (nodeToShow == null)
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            if (db_DeviceTVControlArgs == null)
                LogMessages.ReportNullObjectAndThrowException("db_DeviceTVControlArgs ");

            if (imageQualityForm == null)            
                imageQualityForm = new ImageQualityForm(db_DeviceTVControlArgs, this.DBPageWinformHostViewModel_);
            
            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.IDBPageForm = imageQualityForm;
                DBPageWinformHostViewModel_.Show(nodeToShow);
            }
        }

        protected override void DoHide(IDBTreePage nodeToHide)
        {
            if (nodeToHide == null)
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");

            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Hide(nodeToHide);
            }
        }

        internal static new void Cleanup_Client()
        {
            if (imageQualityForm != null)
            {
                imageQualityForm.Dispose();
                imageQualityForm = null;
            }
        }

    }
    

    internal sealed class DB_DeviceTVScreenAdjustmentControl : DB_DeviceTVControl
    {
        private static ScreenAdjustmentForm screenAdjustmentForm;

        public DB_DeviceTVScreenAdjustmentControl(string name) : base(name) { }

        protected override void DoShow(IDBTreePage nodeToShow)
        {
            if (nodeToShow == null)
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");

            // No check on db_DeviceTVControlArgs precedes this, so the form receives null args if
            // Initialize_Client has not run on this instance.
            if (screenAdjustmentForm == null)
            {
                screenAdjustmentForm = new ScreenAdjustmentForm(db_DeviceTVControlArgs, this.DBPageWinformHostViewModel_);
            }

            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.IDBPageForm = screenAdjustmentForm;
                DBPageWinformHostViewModel_.Show(nodeToShow);
            }
        }

        protected override void DoHide(IDBTreePage nodeToHide)
        {
            if (nodeToHide == null)
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");

            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Hide(nodeToHide);
            }
        }

        internal static new void Cleanup_Client()
        {
            if (screenAdjustmentForm != null)
            {
                // Reset to null so a later DoShow creates a new form.
                screenAdjustmentForm.Dispose();
                screenAdjustmentForm = null;
            }
        }
    }
}
