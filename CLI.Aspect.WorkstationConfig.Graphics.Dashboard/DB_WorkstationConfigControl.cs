using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Aspect.WorkstationConfig.Graphics.Dashboard {
    #region DB_WorkstationConfigControlArgs

    /// <summary> Argument structure for the DB_WorkstationConfigControl class </summary>
    internal sealed class DB_WorkstationConfigControlArgs {
        /// <summary>
        /// All three fields must be set before the args reach DB_WorkstationConfigControl, or its
        /// constructor throws.
        /// </summary>
        internal IDBAspect iDBAspect;
        internal Panel drawArea;
        internal StringHolder stringHolder;

        // ---------------------------------------------------------
        /// <summary>DB_WorkstationConfigControlArgs class constructor</summary>
        internal DB_WorkstationConfigControlArgs() {
            stringHolder = null;
            drawArea = null;
            iDBAspect = null;
        }

        // ---------------------------------------------------------
        /// <summary>Returns true if any fields are null, false otherwise</summary>
        internal bool AreFieldsNull() {
            bool areFieldsNull = (null == iDBAspect || null == drawArea ||
                null == stringHolder);

            return areFieldsNull;
        }
    }
    #endregion

    #region DB_WorkstationConfigControl
    /// <summary>
    /// DB_WorkstationConfigControl Class
    /// </summary>
    internal sealed class DB_WorkstationConfigControl : DBControls {
        private DB_WorkstationConfigControlArgs workstationConfigControlArgs;
        private GUI_WorkstationConfig workstationForm;

        //--------------------------------------------------------------------------
        /// <summary>
        /// DB_WorkstationConfigControl. Handles showing, hiding and restoring
        /// defaults of the Workstation Config plug-in UI.
        /// </summary>
        /// <param name="args"> class that contains members needed to initialize
        /// the WorkstationConfig UI class</param>
        /// <param name="name">Name of the Aspect</param>
        internal DB_WorkstationConfigControl(
                DB_WorkstationConfigControlArgs args, string name) : base(name) {

            // Fails early, so Show can later use drawArea and the args without checking for null.
            if (null == args || args.AreFieldsNull()) {
                LogMessages.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }
            workstationConfigControlArgs = args;
            workstationForm = null;
        }

        //--------------------------------------------------------------------------
        /// <summary>
        /// Shows the User Interface when the selected index of the dashboard leaf
        /// changes to the Graphics Leaf
        /// </summary>
        /// <param name="nodeToShow">Graphics Leaf</param>
        public override void Show(IDBTreeNodeLeaf nodeToShow) {
            // The form is built lazily on first Show and added to the draw area only once; later
            // calls reuse the same form.
            if (workstationForm == null) {
                workstationForm = new GUI_WorkstationConfig(
                        workstationConfigControlArgs);
                workstationConfigControlArgs.drawArea.Controls.Add(workstationForm);
            }

            workstationForm.Show(nodeToShow);
        }

        //--------------------------------------------------------------------------
        /// <summary>
        /// Hides the User Interface when the selected index of the dashboard
        /// leaf is not focused on the Graphics UI Leaf
        /// </summary>
        /// <param name="nodeToHide">Graphics Leaf</param>
        public override void Hide(IDBTreeNodeLeaf nodeToHide) {
            // Assumes Show already ran; if the form was never created, this call throws.
            workstationForm.Hide(nodeToHide);
        }

        //--------------------------------------------------------------------------
        /// <summary>
        /// Restore Defaults on a common GUI level
        /// </summary>
        public override void SetDefaults(IDBTreeNodeLeaf n) {
            // Like Hide, this relies on Show having created the form first.
            workstationForm.SetToDefault();
        }

        //--------------------------------------------------------------------------
        /// <summary>
        /// Cleanup device
        /// </summary>
        internal void Destroy_DB() {
            // Setting the field to null after disposing makes repeat calls harmless and lets a
            // later Show build a new form.
            if (null != workstationForm) {
                workstationForm.Dispose();
                workstationForm = null;
            }
        }

        //--------------------------------------------------------------------------
        /// <summary>
        /// Cleanup static references
        /// </summary>
        internal static void Cleanup_DB() {
        }
    }
    #endregion
}
