namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    using System.Drawing;
    using System.Windows.Forms;
    using CS2010GraphicsDashboardShared = VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;

    /// <summary>
    /// Dashboard Context for DisplaysManager
    /// </summary>
    public class DMUIContext : IDisplayManagerUIContext, CS2010GraphicsDashboardShared.IUIContext
    {
        /// <summary>
        /// Invokes the activity; not supported in this context.
        /// </summary>
        /// <param name="activityName">The activity alias for the activity to be invoked</param>
        public void InvokeActivity(string activityName)
        {
        }

        #region IDBUIContext Members

        /// <summary>
        /// Gets or sets the application modal state.
        /// </summary>
        public bool ApplicationModalState
        {
            // Reads straight through to the hosting dashboard form, so this context keeps no modal
            // state of its own.
            get
            {
                return Component.Dashboard.Shared.Private.DBUI.IDBForm.ModalState;
            }

            set
            {
                // Setting this changes the modal state of the whole dashboard form, not just this
                // panel.
                Component.Dashboard.Shared.Private.DBUI.IDBForm.ModalState = value;
            }
        }

        /// <summary>
        /// The get menu provider.
        /// </summary>
        /// <returns>
        /// Always null.
        /// </returns>
        public Caste.Graphics.Dashboard.Shared.IMenuProvider GetMenuProvider()
        {
            // Callers must handle a null menu provider, since this context never supplies one.
            return null;
        }

        /// <summary>
        /// Adds the tool tip.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="text">The text.</param>
        public void AddToolTip(Control control, string text)
        {
            // The tooltip is registered on the dashboard form, so its tooltip handling applies to
            // the control.
            Component.Dashboard.Shared.Private.DBUI.IDBForm.AddToolTip(control, text);
        }

        /// <summary>
        /// Gets the screen CCCIs on.
        /// </summary>
        /// <returns>Always null.</returns>
        public Screen GetScreenCCCIsOn()
        {
            // Always returns null; callers have to cope with having no screen.
            return null;
        }

        /// <summary>
        /// Sets the focus on CCC.
        /// </summary>
        public void SetFocusOnCCC()
        {
        }

        /// <summary>
        /// Makes the CCC on top.
        /// </summary>
        /// <param name="onTop">if set to <c>true</c> [on top].</param>
        public void MakeCCCOnTop(bool onTop)
        {
        }

        /// <summary>
        /// Gets the CCC location and dimensions.
        /// </summary>
        /// <param name="DBFormLocation">The DB form location.</param>
        /// <param name="DBFormSize">Size of the DB form.</param>
        public void GetCCCLocationAndDimensions(ref Point DBFormLocation, ref Size DBFormSize)
        {
        }

        /// <summary>
        /// The get UI culture.
        /// </summary>
        /// <returns>
        /// A culture code.
        /// </returns>
        public string GetUICulture()
        {
            // Returns the dashboard runtime's language code, so the panel follows whatever
            // language the host has set.
            return Component.Dashboard.Shared.Private.DBUI.Runtime.Language.Code;
        }

        #endregion IDBUIContext Members
    }
}
