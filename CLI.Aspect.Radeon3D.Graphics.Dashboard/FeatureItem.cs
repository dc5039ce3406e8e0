using System;
using System.Linq;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    using VELVIVEX.LOG.Foundation;

    /// <summary>
    /// Used to populate TreeView Item
    /// </summary>
    internal struct FeatureItem
    {
        /// <summary>
        /// TreeView item text
        /// </summary>
        public string nameFeature;

        /// <summary>
        /// Boolean to check whether feature is supported with a particular support or not
        /// </summary>
        public bool featureSupported;

        /// <summary>
        /// Available in which controller
        /// </summary>
        public ControllerType whichController;

        /// <summary>
        /// Key to get localized text from mutlilingual teaxt
        /// </summary>
        public ILocalisationKey keyLocalization;

        /// <summary>
        /// Key to get localized text from mutlilingual teaxt for WN
        /// </summary>
        public ILocalisationKey keyLocalization2;

        /// <summary>
        /// Help path
        /// </summary>
        public string helpPath;

        /// <summary>
        /// Leaf ID
        /// </summary>
        public string leafID;
    }
}
