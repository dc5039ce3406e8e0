namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard
{
    using System.Windows.Controls.Primitives;

    /// <summary>
    /// TreeListViewExpander
    /// </summary>
    public class TreeListViewExpander : ToggleButton
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public TreeListViewExpander()
        {
        }
    }
}
