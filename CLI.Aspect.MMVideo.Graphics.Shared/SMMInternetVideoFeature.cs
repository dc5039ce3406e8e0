using System;
using System.Linq;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    ///<summary>
    /// SMMInternetVideoFeature Class
    /// ACE1 Property
    /// Mobility Media/ Mobility Media
    ///</summary>
    [Serializable()]
    public sealed class SMMInternetVideoFeature : Feature
    {
        #region Private Variables
        /// <summary>
        /// Also used as the name of the single writeable property.
        /// </summary>
        private const String FeatureName = "InternetVideo";
        #endregion

        #region Published Accessors
        ///<summary>
        /// Get/Set access to the internet video state.
        ///</summary>
        public readonly BooleanWriteableProperty internetVideo;
        #endregion

        ///
        /// <summary>
        /// Construct a SMMInternetVideoFeature object.
        /// </summary>
        public SMMInternetVideoFeature(out Secured<bool, Value_bool> internetVideoCurrent, out Secured<bool, Value_bool> internetVideoDefault,
            out Secured<Usability, Value_Usability> usability, Tracking hasChanges, Tracking hasUpdated)
            : base (FeatureName, hasChanges, hasUpdated, out usability )
        {
            // The property is registered under "InternetVideo", the same name as the feature.
            internetVideo = new BooleanWriteableProperty(hasChanges, hasUpdated, out internetVideoCurrent, out internetVideoDefault, FeatureName);
            // Only this switch is writeable. No Immutables are assigned in any constructor.
            Writeables = new IWriteable[] { internetVideo };
        }

        ///
        /// <summary>
        /// Construct a Sibling from given sets of secured information.
        /// </summary>
        public SMMInternetVideoFeature(out Secured<bool, Value_bool> internetVideoCurrent, out Secured<bool, Value_bool> internetVideoDefault,
            out Secured<Usability, Value_Usability> usability, SMMInternetVideoFeature cousin)
            : base (cousin, out usability )
        {
            // The out parameters return handles to the new property's secured values, not the
            // cousin's.
            internetVideo = new BooleanWriteableProperty(cousin.internetVideo, out internetVideoCurrent, out internetVideoDefault);
            Writeables = new IWriteable[] { internetVideo };
        }

        ///
        /// <summary>
        /// Construct a Sibling from given old set.
        /// </summary>
        public SMMInternetVideoFeature(SMMInternetVideoFeature old)
            : base(old)
        {
            // The copy path takes no out parameters, so no secured handles are returned.
            internetVideo = new BooleanWriteableProperty(old.internetVideo);
            Writeables = new IWriteable[] { internetVideo };
        }
    }
}
