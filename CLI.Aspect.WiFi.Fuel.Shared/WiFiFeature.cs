using VELVIVEX.CLI.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.WiFi.Fuel.Shared
{
    /// <summary>
    /// The Wi-Fi feature.
    /// </summary>
    [Serializable]
    public sealed partial class WiFiFeature : Feature
    {
        /// <summary>Whether the Wi-Fi radio is wanted on plugged in (AC) and on battery (DC).</summary>
        public readonly BooleanWriteableProperty ACWant;
        public readonly BooleanWriteableProperty DCWant;

        #region Constructors...

        /// <summary>
        /// Constructor with a Name, and references to Trackings.
        /// </summary>
        /// <param name="hasChanges">tracking hasChanges</param>
        /// <param name="hasUpdated">tracking hasUpdated</param>
        /// <param name="usability">the usability</param>
        /// <param name="currentACValue">current AC value</param>
        /// <param name="defaultACValue">default AC value</param>
        /// <param name="currentDCValue">current DC value</param>
        /// <param name="defaultDCValue">default DC value</param>
        /// <param name="myName">the name</param>
        internal WiFiFeature(
            Tracking hasChanges,
            Tracking hasUpdated,
            out Secured<Usability, Value_Usability> usability,
            out Secured<bool, Value_bool> currentACValue,
            out Secured<bool, Value_bool> defaultACValue,
            out Secured<bool, Value_bool> currentDCValue,
            out Secured<bool, Value_bool> defaultDCValue,
            string myName)
            : base(myName, hasChanges, hasUpdated, out usability)
        {
            // Both properties share the feature's hasChanges and hasUpdated trackings, so a change
            // to either one shows on the same trackers. The out parameters hand the caller the
            // secured current and default values, and each property is registered under its public
            // PropertyName constant.
            ACWant = new BooleanWriteableProperty(hasChanges, hasUpdated, out currentACValue, out defaultACValue, PropertyName_ACWant);
            // DCWant is the battery-power counterpart of ACWant. It is built the same way and only
            // the out values and the name differ.
            DCWant = new BooleanWriteableProperty(hasChanges, hasUpdated, out currentDCValue, out defaultDCValue, PropertyName_DCWant);
            // Writeables must list every writeable property of this feature. Each constructor
            // rebuilds the array after the properties exist, so a property added to one
            // constructor must also be added to the other two.
            Writeables = new IWriteable[] { ACWant, DCWant };
        }

        /// <summary>
        /// Cousin constructor
        /// </summary>
        /// <param name="cousin">feature to link to</param>
        /// <param name="usability">the usability</param>
        /// <param name="currentACValue">current AC value</param>
        /// <param name="defaultACValue">default AC value</param>
        /// <param name="currentDCValue">current DC value</param>
        /// <param name="defaultDCValue">default DC value</param>
        internal WiFiFeature(WiFiFeature cousin,
            out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentACValue, out Secured<bool, Value_bool> defaultACValue, out Secured<bool, Value_bool> currentDCValue, out Secured<bool, Value_bool> defaultDCValue)
            : base((Feature)cousin, out usability)
        {
            // The casts assume the cousin's ACWant and DCWant are BooleanWriteableProperty
            // instances. Every constructor here creates them that way, so a cousin built by this
            // class satisfies it. Each new property links to the matching cousin property and
            // returns fresh secured values through out.
            ACWant = new BooleanWriteableProperty((BooleanWriteableProperty)cousin.ACWant, out currentACValue, out defaultACValue);
            DCWant = new BooleanWriteableProperty((BooleanWriteableProperty)cousin.DCWant, out currentDCValue, out defaultDCValue);
            Writeables = new IWriteable[] { ACWant, DCWant };
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="old">feature to copy</param>
        internal WiFiFeature(WiFiFeature old)
            : base((Feature)old)
        {
            // The copy constructor copies each property from old with the property's own copy
            // constructor. No out values are returned, so the copy gets no new secured handles
            // from here.
            ACWant = new BooleanWriteableProperty(old.ACWant);
            DCWant = new BooleanWriteableProperty(old.DCWant);
            Writeables = new IWriteable[] { ACWant, DCWant };
        }
        #endregion

        /// <summary>
        /// The PropertyName for ACWant.
        /// </summary>
        public static readonly string PropertyName_ACWant = "ACWant";

        /// <summary>
        /// The PropertyName for DCWant.
        /// </summary>
        public static readonly string PropertyName_DCWant = "DCWant";
    }
}
