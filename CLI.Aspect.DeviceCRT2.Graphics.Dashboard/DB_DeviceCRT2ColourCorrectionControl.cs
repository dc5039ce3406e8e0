using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;


using VELVIVEX.CLI.Component.Client;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard;
using VELVIVEX.CLI.Component.Dashboard.Shared;

using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Dashboard.Shared;


namespace VELVIVEX.CLI.Aspect.DeviceCRT2.Graphics.Dashboard
{
    internal class DB_DeviceCRT2ColourCorrectionControl : DB_DeviceCRT2Control
    {
        /// <summary>
        /// One form is shared by every instance of this class and lives until Control_Cleanup
        /// disposes it, so it survives across nodes and tests.
        /// </summary>
        static DeviceProperty2ColourCorrectionForm mainForm = null;

        #region Public Methods

        internal DB_DeviceCRT2ColourCorrectionControl(string name)
            : base(name)
        {
        }

        #endregion

        #region IDBContainerMethods

        /// <summary>
        /// see TreeRunner::Node_SelectedHandler for generic description
        /// </summary>
        public sealed override void Show(IDBTreeNodeLeaf nodeToShow)
        {

            if (null == nodeToShow)
            {
                Services.ReportNullArgumentAndThrowException("nodeToShow");
            }

            if (null == this.deviceCRTControlArgs)
            {
                Services.ReportNullObjectAndThrowException("deviceCRTControlArgs");
            }


            // The form is built and added to the draw area only on the first Show; later calls
            // reuse it, so the draw area of the first caller hosts it for every instance.
            if (null == mainForm)
            {
                mainForm = new DeviceProperty2ColourCorrectionForm();
                this.deviceCRTControlArgs.drawArea.Controls.Add(mainForm);
            }

            // The node is passed on so the shared form can tell which entry is being shown.
            mainForm.Show(nodeToShow);

        }

        /// <summary>
        /// see TreeRunner::Node_Unselected
        /// </summary>
        public sealed override void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            if (null == nodeToHide)
            {
                Services.ReportNullArgumentAndThrowException("nodeToHide");
            }

            // Relies on Show having created the form first; a Hide before any Show, or after
            // cleanup, dereferences null.
            mainForm.Hide(nodeToHide);
        }

        /// <summary>
        /// See ITreeNodeContainer
        /// </summary>
        public sealed override void SetDefaults(IDBTreeNodeLeaf node)
        {
            // Same precondition as Hide: the shared form must already exist.
            mainForm.SetDefaults();
        }

        #endregion

        #region Reinitialise

        internal static void Cleanup_DB()
        {
            // Static entry point so the shared form can be released between test runs without an
            // instance.
            Control_Cleanup();
        }

        #endregion

        #region Destructor

        /// <summary>
        /// Left empty because the shared form must outlive any single instance; releasing it here
        /// would break the other instances.
        /// </summary>
        protected internal sealed override void Control_Destroy()
        {
        }

        /// <summary>
        /// Content of destructor.
        /// </summary>
        /// <remarks>
        /// This class has one or more static objects. When tests are executed by AutomatedTestEngine client, the static objects are
        /// not cleaned up between different tests, since AutomatedTestEngine client executable is not closed after test completion. This
        /// behaviour was observed missing when the same tests are executed by Test Manager. Due to above, the code that was in destructor was moved
        /// in Cleanup method, which is a static method, in order to be accessible after the tests ends. Cleanup method is executed
        /// after each test from its Reinitialise method, which is executed by AutomatedTestEngine client or Test Manager.
        /// </remarks>
        protected internal static void Control_Cleanup()
        {
            // Null check makes repeated cleanup harmless, and resetting to null lets the next Show
            // build a fresh form.
            if (null != mainForm)
            {
                mainForm.Dispose();
                mainForm = null;
            }
        }

        #endregion
    }
}
