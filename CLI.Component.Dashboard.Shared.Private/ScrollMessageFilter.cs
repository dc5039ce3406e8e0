/*
 * Raises MouseWheelScrolled for each mouse-wheel message the application's message loop passes to
 * this filter.
 */
using System.Windows.Forms;

namespace VELVIVEX.CLI.Component.Dashboard.Shared.Private
{
    public class ScrollMessageFilter : IMessageFilter
    {
        public delegate void MouseWheel(Message m);

        public event MouseWheel MouseWheelScrolled;

        private const int WM_MOUSEWHEEL = 0x20a;

        public bool PreFilterMessage(ref Message m)
        {
            if (WM_MOUSEWHEEL == m.Msg)
            {
                MouseWheel handler = MouseWheelScrolled;
                if (handler != null)
                {
                    handler(m);
                }
            }
            // Returning false never consumes a message, so the control under the cursor still
            // scrolls after the event is raised.
            return false;
        }
    }
}
