/*
 * Defines two boolean switch features, each pairing a Control property with an IsEnabled property.
 * In both classes the fresh constructor builds both properties on the same hasChanges and
 * hasUpdated trackers and hands back their current and default Secured handles in pairs.
 * Writeables lists Control only, so IsEnabled is kept beside it but is not listed. The cousin and
 * old constructors rebuild both properties from the source feature's matching ones.
 * EnableODWarningFeature sets its profile control, while EnableCODFeature does not assign it.
 */
namespace VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Shared {
    using System;

    using VELVIVEX.CLI.Foundation;

    [Serializable]
    public sealed class EnableODWarningFeature : Feature {
        /// <summary>
        /// This one string names both the feature and its Control property.
        /// </summary>
        public static readonly   string PropertyName_EnableODWarning = "EnableODWarning";
        public static readonly   string PropertyName_IsEnabled = "IsEnabled";

        public readonly BooleanWriteableProperty Control;
        /// <summary>
        /// Unlike Control, this field is not readonly, so it can be replaced after construction.
        /// </summary>
        public BooleanWriteableProperty IsEnabled;

        internal EnableODWarningFeature(Tracking hasChanges, 
                                        Tracking hasUpdated, 
                                out Secured<Usability, Value_Usability>  usability,
                                out Secured<bool, Value_bool>  currentValue,
                                out Secured<bool, Value_bool>  defaultValue,
                                out Secured<bool, Value_bool>  Enabled_C,
                                out Secured<bool, Value_bool>  Enabled_D
                       
            ) : base(PropertyName_EnableODWarning, hasChanges, hasUpdated, out usability) { 
            // Control and IsEnabled get separate out pairs: currentValue and defaultValue go to
            // Control, and Enabled_C and Enabled_D go to IsEnabled.
            Control = new BooleanWriteableProperty(hasChanges, hasUpdated, out currentValue, out defaultValue, PropertyName_EnableODWarning); 
            IsEnabled = new BooleanWriteableProperty(hasChanges, hasUpdated, out Enabled_C, out Enabled_D, PropertyName_IsEnabled);

            Writeables = new IWriteable[] { Control };
            // A new feature starts as eAllotted_Driver. The cousin and old constructors copy the
            // source's setting instead, so whatever the source holds carries over.
            ProfileControlling_ = ProfileControllingOptions.eAllotted_Driver;

        }

        internal EnableODWarningFeature(EnableODWarningFeature cousin,
                                        out Secured<Usability, Value_Usability>  usability,
                                        out Secured<bool, Value_bool>  currentValue,
                                        out Secured<bool, Value_bool>  defaultValue,
                                        out Secured<bool, Value_bool>  Enabled_C,
                                        out Secured<bool, Value_bool>  Enabled_D
            ) : base(cousin, out usability) {
            Control = new BooleanWriteableProperty(cousin.Control, out currentValue, out defaultValue); 
            IsEnabled = new BooleanWriteableProperty(cousin.IsEnabled, out Enabled_C, out Enabled_D);

            Writeables = new IWriteable[] { Control };
            ProfileControlling_ = cousin.ProfileControlling_;

        }

        internal EnableODWarningFeature(EnableODWarningFeature old) : base(old) {
            Control = new BooleanWriteableProperty(old.Control);
            IsEnabled = new BooleanWriteableProperty(old.IsEnabled); 

            Writeables = new IWriteable[] { Control };
            ProfileControlling_ = old.ProfileControlling_;
        }
    }

    [Serializable]
    public sealed class EnableCODFeature : Feature {
        /// <summary>
        /// Names the feature only, since the Control property takes its own fixed name from
        /// EnableCODProperty.MyName.
        /// </summary>
        public static readonly string FeatureName_EnableCOD = "EnableCOD";
        public static readonly string PropertyName_IsEnabled = "IsEnabled";

        /// <summary>
        /// Typed as EnableCODProperty rather than BooleanWriteableProperty, so its name is fixed
        /// and is not passed in.
        /// </summary>
        public readonly EnableCODProperty Control;
        public BooleanWriteableProperty IsEnabled;

        internal EnableCODFeature(Tracking hasChanges,
                                        Tracking hasUpdated,
                                out Secured<Usability, Value_Usability>  usability,
                                out Secured<bool, Value_bool>  Control_C,
                                out Secured<bool, Value_bool>  Control_D,
                                out Secured<bool, Value_bool>  Enabled_C,
                                out Secured<bool, Value_bool>  Enabled_D
            ) : base(FeatureName_EnableCOD, hasChanges, hasUpdated, out usability) {
            // Control_C and Control_D are the current and default handles for Control, and
            // Enabled_C and Enabled_D are the current and default handles for IsEnabled.
            Control = new EnableCODProperty(hasChanges, hasUpdated, out Control_C, out Control_D);
            IsEnabled = new BooleanWriteableProperty(hasChanges, hasUpdated, out Enabled_C, out Enabled_D, PropertyName_IsEnabled);

            Writeables = new IWriteable[] { Control };
        }

        internal EnableCODFeature(EnableCODFeature cousin,
                                out Secured<Usability, Value_Usability>  usability,
                                out Secured<bool, Value_bool>  Control_C,
                                out Secured<bool, Value_bool>  Control_D,
                                out Secured<bool, Value_bool>  Enabled_C,
                                out Secured<bool, Value_bool>  Enabled_D) : base(cousin, out usability) {
            Control = new EnableCODProperty(cousin.Control, out Control_C, out Control_D);
            IsEnabled = new BooleanWriteableProperty(cousin.IsEnabled, out Enabled_C, out Enabled_D);

            Writeables = new IWriteable[] { Control };
        }

        /// <summary>
        /// Builds from old alone, so neither property hands back a Secured handle.
        /// </summary>
        internal EnableCODFeature(EnableCODFeature old) : base(old) {
            Control = new EnableCODProperty(old.Control);
            IsEnabled = new BooleanWriteableProperty(old.IsEnabled);

            Writeables = new IWriteable[] { Control };
        }
    }
}
