/*
 * Models the Welcome feature as two writeable boolean flags, for allowing web content and for
 * always showing the welcome page, plus one immutable system product type. Each constructor first
 * builds the three properties, then lists the two booleans in Writeables and the product type in
 * Immutables. The first constructor hands the caller's change and update trackers to the
 * properties. The second copies each property from a cousin while filling out slots for the
 * caller. The third copies from an old feature with no out slots.
 */
using System;
namespace VELVIVEX.CLI.Aspect.Welcome.Graphics.Shared
{
    using Foundation;

    [Serializable]
    public sealed class WelcomeFeature : Foundation.Feature
    {
        /// <summary>
        ///     static member that holds the name of this feature
        /// </summary>
        public static readonly string MyName = "Welcome";
        /// <summary>
        /// Property is Allow Web Content Flag
        /// </summary>
        public readonly BooleanWriteableProperty AllowWebContent;
        /// <summary>
        /// Property is Always Show Welcome Page Flag
        /// </summary>
        public readonly BooleanWriteableProperty AlwaysShowWelcomePage;
        /// <summary>
        /// Property is System Product Type
        /// </summary>
        public readonly ProductTypeProperty SystemProductType;
        #region constructors
        /// <summary>
        /// The base takes both trackers and the usability slot before any property is built, so
        /// usability is the first out parameter to be assigned.
        /// </summary>
        public WelcomeFeature(Tracking hasChanges, Tracking hasUpdated,
            out Secured<Usability, Value_Usability> usability,
            out Secured<bool, Value_bool> currentAllowWebContent, out Secured<bool, Value_bool> defaultAllowWebContent,
            out Secured<bool, Value_bool> currentAlwaysShowWelcomePage, out Secured<bool, Value_bool> defaultAlwaysShowWelcomePage,
            out Secured<ProductType, Value_ProductType> currentSystemProductType)            
            : base(WelcomeFeature.MyName, hasChanges, hasUpdated,
                out usability)
        {
            // Both boolean properties receive the same hasChanges and hasUpdated that the feature
            // was given.
            this.AllowWebContent = new BooleanWriteableProperty(hasChanges, hasUpdated,
                out currentAllowWebContent, out defaultAllowWebContent);
            this.AlwaysShowWelcomePage = new BooleanWriteableProperty(hasChanges, hasUpdated,
                out currentAlwaysShowWelcomePage, out defaultAlwaysShowWelcomePage);
            // The product type gets only hasUpdated and has no default slot, because
            // ProductTypeProperty takes no change tracker.
            this.SystemProductType = new ProductTypeProperty(hasUpdated,
                out currentSystemProductType);
            // Writeables holds AllowWebContent, then AlwaysShowWelcomePage. A new writeable
            // property must be added here as well as being constructed above, or it stays out of
            // the list.
            this.Writeables = new IWriteable[] { this.AllowWebContent, this.AlwaysShowWelcomePage}; // load the properties....
            // SystemProductType is the only immutable property, so it is kept apart from the
            // writeable ones.
            this.Immutables = new IImmutable[] { this.SystemProductType}; // load the immutable properties....
        }
        ///<summary>Copy Constructor Clone paterened</summary>
        public WelcomeFeature(WelcomeFeature cousin,
            out Secured<Usability, Value_Usability> usability,
            out Secured<bool, Value_bool> currentAllowWebContent, out Secured<bool, Value_bool> defaultAllowWebContent,
            out Secured<bool, Value_bool> currentAlwaysShowWelcomePage, out Secured<bool, Value_bool> defaultAlwaysShowWelcomePage,
            out Secured<ProductType, Value_ProductType> currentSystemProductType) 
            : base(cousin, out usability)
        {
            // Each property is copied from its counterpart on the cousin and fills the matching
            // pair of out slots.
            this.AllowWebContent = new BooleanWriteableProperty(cousin.AllowWebContent, out currentAllowWebContent, out defaultAllowWebContent);
            this.AlwaysShowWelcomePage = new BooleanWriteableProperty(cousin.AlwaysShowWelcomePage, out currentAlwaysShowWelcomePage, out defaultAlwaysShowWelcomePage);
            this.SystemProductType = new ProductTypeProperty(cousin.SystemProductType, out currentSystemProductType); 
            // The arrays are rebuilt from this instance's new properties, so they do not reference
            // the cousin's objects.
            this.Writeables = new IWriteable[] { this.AllowWebContent, this.AlwaysShowWelcomePage}; // load the properties....
            this.Immutables = new IImmutable[] { this.SystemProductType}; // load the immutable properties....
        }
        ///<summary>Copy Constructor Assimilation paterened</summary>
        public WelcomeFeature(WelcomeFeature old) 
            : base(old)
        {
            // Each property is copied from the old feature's matching property, and no out slots
            // are produced.
            this.AllowWebContent = new BooleanWriteableProperty(old.AllowWebContent);
            this.AlwaysShowWelcomePage = new BooleanWriteableProperty(old.AlwaysShowWelcomePage);
            this.SystemProductType = new ProductTypeProperty(old.SystemProductType);
            // All three constructors must keep these arrays in the same order and with the same
            // members.
            this.Writeables = new IWriteable[] { this.AllowWebContent, this.AlwaysShowWelcomePage}; // load the properties....
            this.Immutables = new IImmutable[] { this.SystemProductType}; // load the immutable properties....
        }
        #endregion
    }
}
