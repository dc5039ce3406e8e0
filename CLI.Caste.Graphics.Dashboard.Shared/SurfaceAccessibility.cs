/*
 * Accessible object for a Windows Forms control that adds no behaviour of its own: reads and
 * writes of Value pass straight to the base ControlAccessibleObject implementation.
 */
using System.Windows.Forms;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared
{
    public sealed class SurfaceAccessibility : Control.ControlAccessibleObject
    {
        public override string Value
        {
            get
            {
                return base.Value;
            }

            set
            {
                base.Value = value;
            }
        }


        public SurfaceAccessibility(Control owner)
            : base(owner)
        {
        }
    }
}
