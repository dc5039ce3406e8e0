/*
 * Opens identification windows over displays through the display-manager context: one for every
 * active adapter, one for a single adapter, or one for the adapter driving a given enabled
 * display. Each window object is created and not kept, so nothing here tracks or closes it.
 */
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Threading;
using System.Windows.Interop;

using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.LOG.Foundation;
using DMContext = VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    internal class IdentifyToolsBox
    {
        /// <summary>
        /// The constructor sets this context once, and it is used for adapter lookups.
        /// </summary>
        protected DMContext.IDisplayManagerCCAAContext DmCCAAContext_ = null;

        public IdentifyToolsBox(DMContext.IDisplayManagerCCAAContext context)
        {
            DmCCAAContext_ = context;
        }

        internal void IdentifyAll()
        {
            ReadOnlyCollection<SGraphicsAdapter> adapterList = DmCCAAContext_.GetActiveAdapters();
            IdentifyWPFWindow iWw = new IdentifyWPFWindow(adapterList);
        }

        internal void IdentifyDesktop(SGraphicsAdapter adapter)
        {
            IdentifyWPFWindow iWw = new IdentifyWPFWindow(adapter);
        }


        internal void IdentifyDisplay(DisplayInfo displayInfo)
        {
            // A display with no enabled adapter opens nothing and only logs an error.
            SGraphicsAdapter adapter = DmCCAAContext_.GetAdapterForEnabledDisplay(displayInfo);
            if (adapter != null)
            {
                IdentifyWPFWindow iWw = new IdentifyWPFWindow(adapter, displayInfo);
            }
            else
            {
                LogMessages.LogError("IdentifyAll display - no adapter");
            }
        }
    }
}
