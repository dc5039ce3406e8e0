using System.Drawing;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared
{
    //! \brief Interface used to get the menu from the parent window
    /**
     * This interface is used by controls to get a handle to the parent window
     * menu context.
     *
     * This enables controls to have their own menu without hard coding a handle
     * to ensure controls can be reused. Menu image resources are not supplied
     * (this local and therefore has be supplied by the form).
     */
    public interface IMenuProvider
    {
        /**
         * \fn GetMenu( object o  )
         * \brief  GetMenu
         * Returns a destop menu
         * \return ToolStripDropDown
         */

        ToolStripDropDown GetMenu(object o);
    }
}
