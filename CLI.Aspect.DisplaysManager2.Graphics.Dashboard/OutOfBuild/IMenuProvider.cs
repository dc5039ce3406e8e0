/*
 * Declares a contract that returns a Windows Forms drop-down menu for a given object.
 */
using System;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    public interface IMenuProvider
    {
        System.Windows.Forms.ToolStripDropDown GetMenu(Object o);
    }
}
