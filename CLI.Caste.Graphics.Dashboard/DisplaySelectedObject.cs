/*
 * Pairs a tree page with the DisplayInfo it refers to, as a plain mutable holder with no
 * validation or change notification.
 */
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard
{
    public class DisplaySelectedObject
    {
        /// <summary>
        /// The tree page reference is null until it is assigned, and the setter stores whatever it
        /// is given, including null.
        /// </summary>
        IDBTreePage IDBTreePage_;
        DisplayInfo DisplayInfo_;

        public IDBTreePage IDBTreePage
        {
            get
            {
                return this.IDBTreePage_;
            }
            set
            {
                IDBTreePage_ = value;
            }
        }

        public DisplayInfo DisplayInfo
        {
            get
            {
                return this.DisplayInfo_;
            }
            set
            {
                this.DisplayInfo_ = value;
            }
        }
    }
}
