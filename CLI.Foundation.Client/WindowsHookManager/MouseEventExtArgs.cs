using System.Windows.Forms;

namespace VELVIVEX.CLI.Foundation.Client.WindowsHookManager
{
    /// <summary>
    /// MouseEventArgs with Handle option.
    /// </summary>
    public class MouseEventExtArgs : MouseEventArgs
    {
        public MouseEventExtArgs(MouseButtons buttons, int clicks, int x, int y, int delta) 
            : base(buttons, clicks, x, y, delta)
        { }

        /// <summary>
        /// Copies only button, clicks, position and wheel delta from the source event, so Handled
        /// always starts false.
        /// </summary>
        internal MouseEventExtArgs(MouseEventArgs e) 
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        { }

        /// <summary>
        /// Handled of the event. 
        /// Setting the value to <see langword="true"/>, the system does not handle the mouse click.
        /// </summary>
        public bool Handled
        {
            // Only stored here; whatever raised the event must read it back for it to have any
            // effect.
            get;
            set;
        }
    }
}
