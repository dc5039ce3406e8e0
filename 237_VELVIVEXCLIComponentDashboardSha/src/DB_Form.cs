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
    }
}
