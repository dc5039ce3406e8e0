/*
 * Declares shared dashboard types: a flag-valued view mode, an image-and-text banner pair, and an
 * abstract form base that derives from BAspects and implements IDBForm, leaving the window, view
 * selection, localisation, tooltips, skinning, help and hotkey launching to subclasses.
 */
using System;

using System.Windows.Forms;
using System.Drawing;

namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
    /// <summary>
    /// Dual is 3, the bitwise union of Standard and Advanced, so a test like (mode &amp; Standard)
    /// != 0 also matches Dual.
    /// </summary>
    public enum ViewMode
    {
        Standard = 1,
        Advanced = 2,
        Dual = 1 | 2,
        /// <summary>
        /// Custom takes its own bit, so it is outside Dual and can be combined with the other
        /// modes.
        /// </summary>
        Custom = 4
    }

    public struct BannerInfo
    {
        public Image image;
        public string text;
    }

    public abstract class DBForm : CLI.Foundation.BAspects,
        IDBForm
    {
        /// <summary>
        /// Base receives the name and adapter, with null as its third argument regardless of
        /// LockMe.
        /// </summary>
        protected DBForm(string inName, CLI.Foundation.AdaptersI inAdapter, System.Object LockMe) :
            base(inName, inAdapter, null)
        {
        }

        /// <summary>
        /// Supplies a new object of its own for the third argument.
        /// </summary>
        protected DBForm(string inName, CLI.Foundation.AdaptersI inAdapter) :
            this(inName, inAdapter, new System.Object())
        {
        }

        public abstract Form Form { get; }

        public abstract event RequestRebootDialog RebootAfterComponentUpdated;
        public abstract event RequestRevertDialog RevertAfterComponentUpdated;
        public abstract UserType UserType { get; }
        public abstract string CasteName { get; }
        public abstract string AdapterName { get; }
        public abstract string AspectName { get; }
        public abstract string LeafName { get; }
        /// <summary>
        /// This is the only settable property here; the other view values change through
        /// SelectCurrentView.
        /// </summary>
        public abstract bool ModalState { get; set; }
        public abstract DockStyle AspectUIDockStyle { get; }
        /// <summary>
        /// Takes the user and the four names that the read-only properties above report.
        /// </summary>
        public abstract void SelectCurrentView(UserType user, string newCasteName, string newAdapterName, string newAspectName, string newLeafName);
        public abstract void AddLocalisation(VELVIVEX.LOG.Foundation.ILocalisationKey key, string entry);
        public abstract void AddToolTip(Control control, string tip);
        public abstract void ReSkinPictureBox(PictureBox pictureBox);
        public abstract void ShowHelp(IDBTreeNodeLeaf leafNode);
        public abstract void LaunchHotkeyManager(string groupName, string subGroupName);
    }
}
