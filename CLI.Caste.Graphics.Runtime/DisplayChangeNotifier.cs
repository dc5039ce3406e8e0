/*
 * Forwards system display-settings changes to the caste. Attach hooks a handler on the static
 * SystemEvents event, the handler calls OnDisplayChange, and Detach unhooks it again.
 */
using System;
using Microsoft.Win32;

namespace VELVIVEX.CLI.Caste.Graphics.Runtime
{
    /// <summary>
    /// Tells the caste when the system reports a change of the display settings (WM_DISPLAYCHANGE).
    /// </summary>
    internal sealed class DisplayChangeNotifier
    {
        private readonly RT_GraphicsCaste Caste_;
        private bool Attached_;

        internal DisplayChangeNotifier(RT_GraphicsCaste caste)
        {
            Caste_ = caste;
        }

        internal void Attach()
        {
            // The flag allows at most one subscription, so repeated Attach calls never deliver one
            // change twice.
            if (!Attached_)
            {
                SystemEvents.DisplaySettingsChanged += OnDisplaySettingsChanged;
                Attached_ = true;
            }
        }

        internal void Detach()
        {
            if (Attached_)
            {
                // Until this runs, the static event keeps this object and its caste reachable.
                SystemEvents.DisplaySettingsChanged -= OnDisplaySettingsChanged;
                Attached_ = false;
            }
        }

        private void OnDisplaySettingsChanged(object sender, EventArgs e)
        {
            Caste_.OnDisplayChange();
        }
    }
}
