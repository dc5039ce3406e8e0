using System.Drawing;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared
{
    //! \brief Interface used to get services for the parent window
    /**
     * This interface is used by controls to get a handle to the parent window
     * context.
     *
     * This enables controls to call routines in the parent window ensuing
     * indirect control of the DB GUI.
     */
    public interface IUIContext
    {
        #region Dashboard_Application_Window_Activity
        /**
         * \fn InvokeActivity( string activityName )
         * \brief Invokes an activity in the DB
         * \param [in] activityName Name of activity to invoke
         */

        void InvokeActivity(string activityName);

        /// <summary>
        /// Gets or sets a value indicating whether [application modal state].
        /// </summary>
        /// <value><c>true</c> if [application modal state]; otherwise, <c>false</c>.</value>
        bool ApplicationModalState { get; set; }
        #endregion Dashboard_Application_Window_Activity

        /**
         * \fn GetMenuProvider()
         * \brief  Gets the context for the menu
         * \return IFormMenuProvider
         */
        IMenuProvider GetMenuProvider();

        /**
         * \fn AddToolTip( Control control, string text )
         * \brief  Adds a tool tip
         * \param [in] control The control to add a tool tip to
         * \param [in] text    The tool tip text
         */
        void AddToolTip(Control control, string text);

        #region Dashboard_CCC_Window_Activity
        /**
         * \fn GetScreenCCCIsOn()
         * \brief Returns a handle to the screen CCC Windows is running on.
         * \return Screen A handle to the system screen class
         */
        Screen GetScreenCCCIsOn();

        /**
         * \fn SetFocusOnCCC()
         * \brief Sets Focus on CCC Main window.
         * \return (void) none
         */
        void SetFocusOnCCC();

        /**
         * \fn MakeCCCOnTop(Boolean onTop)
         * \brief Makes CCC on Top (or not) based on bool
         * \return (void)
         */
        void MakeCCCOnTop(bool onTop);
        #endregion Dashboard_CCC_Window_Activity

        #region Display_Selector_Window_Activity
        /**
         * \fn GetCCCLocationAndDimensions( ref Point DBFormLocation, ref Size DBFormSize )
         * \brief Gets DB Form Location and Size
         * \param [in,out] DBFormLocation 
         * \param [in,out] DBFormSize     
         */
        void GetCCCLocationAndDimensions(ref Point DBFormLocation, ref Size DBFormSize);
        #endregion Display_Selector_Window_Activity

        /// <summary>
        /// Returns the UI culture as a string, not a CultureInfo, so callers parse or compare it
        /// themselves.
        /// </summary>
        string GetUICulture();
    }
}
