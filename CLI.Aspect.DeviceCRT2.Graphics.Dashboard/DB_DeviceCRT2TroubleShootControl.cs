using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Client.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceCRT2.Graphics.Dashboard
{
    internal class DB_DeviceCRT2TroubleShootControl : DB_DeviceCRT2Control
    {
        /// <summary>
        /// Shared by every instance of this class and kept until Control_Cleanup disposes it.
        /// </summary>
        static DeviceCRTFormTroubleShoot mainForm = null;
        
        #region Public Methods

        internal DB_DeviceCRT2TroubleShootControl(string name)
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


            // Created once; only the arguments of the first instance to call Show are handed to
            // the form and used for its host panel.
            if (null == mainForm)
            {
                // The form receives the whole argument set, so those arguments must be complete
                // before the first Show.
                mainForm = new DeviceCRTFormTroubleShoot(this.deviceCRTControlArgs);
                this.deviceCRTControlArgs.drawArea.Controls.Add(mainForm);
            }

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

            // Assumes Show has already created the form; calling Hide before that, or after
            // cleanup, dereferences null.
            mainForm.Hide(nodeToHide);
        }

        /// <summary>
        /// See ITreeNodeContainer
        /// </summary>
        public sealed override void SetDefaults(IDBTreeNodeLeaf node)
        {
            // Also needs the form from an earlier Show; here the reset call is SetToDefault.
            mainForm.SetToDefault();
        }

        #endregion

        #region Reinitialise

        internal static void Cleanup_DB()
        {
            Control_Cleanup();
        }

        #endregion

        #region Destructor

        /// <summary>
        /// Kept empty so destroying one instance does not dispose the form the others still share.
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
            // Safe to call more than once; clearing the field makes the next Show rebuild the
            // form.
            if (null != mainForm)
            {
                mainForm.Dispose();
                mainForm = null;
            }
        }

        #endregion
    }
}
