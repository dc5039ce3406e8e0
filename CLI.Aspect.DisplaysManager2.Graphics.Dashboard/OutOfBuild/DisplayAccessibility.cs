using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using LOG = VELVIVEX.LOG.Foundation.MessageLog;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    /// <summary>
    /// This class provides accessibilty support for displays.
    /// </summary>
    internal sealed class DisplayAccessibility : System.Windows.Forms.Control.ControlAccessibleObject
    {
        /// <summary>
        /// Init's a new instance of the DisplayAccessibility  class.
        /// </summary>
        public DisplayAccessibility(Control owner) : base(owner)
        {  
        }

        /// <summary>
        /// Gets/ sets the value of the display control accessibility context 
        /// </summary>
        public override string Value
        {
            // Only forwards to the base accessible object, so screen readers get the standard
            // control value.
            get
            {
                return base.Value;
            }
            // Writes go straight to the base object, and nothing here filters or stores the value.
            set
            {
                base.Value = value;
            }
        }
    }
}
