using System;
using System.Linq;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    ///
    /// <summary>
    /// Video Tab in Classic UI Page 5.
    /// </summary>
    [Serializable]
    public sealed class SMMDemoModeFeature : Feature
    {
        #region Private Variables
        private const string FeatureName = "DemoMode";
        private const string FeaturePathDM = "DemoMode_DemoMode";
        #endregion

        #region Published Accessors
        ///<summary>
        /// Get/Set access to the Demo Mode Current. Maximum/minimum values for demo mode
        ///are 0/3, as stated in the Leviathan Tech Preview Driver Cheat Sheet.
        ///</summary>
        public readonly IntegerWriteableProperty DemoModeMode;

        ///<summary>
        /// Get/Set access to the enable demo mode Current.
        ///</summary>
        public readonly BooleanWriteableProperty DemoModeState;

        ///<summary>
        /// Get/Set access to the Demo Mode Available caps
        ///</summary>
        public readonly SDemoModeCapsProperty DemoModeAvailable_Set;
        ///<summary>
        /// Get/Set access to the Demo Mode Supported caps
        ///</summary>
        public readonly SDemoModeCapsProperty DemoModeSupported_Set;

        ///<summary>
        /// Name of the split video preview.
        ///</summary>
        public static string SplitVideoPreviewName = "SplitVideoPreview";
        #endregion

        ///<summary>
        /// Construct the SMMDemoModeFeature object
        ///</summary>
        public SMMDemoModeFeature(out Secured<int, Value_int> demoModeCurrent, out Secured<int, Value_int> demoModeDefault,
            out Secured<bool, Value_bool> enableDemoModeCurrent, out Secured<bool, Value_bool> enableDemoModeDefault,
            out Secured<VIDEOCAPS_GENERIC, Value_DemoModeCaps> demoModeSCaps, out Secured<VIDEOCAPS_GENERIC, Value_DemoModeCaps> demoModeACaps,
            out Secured<Usability, Value_Usability> usability, Tracking hasChanges, Tracking hasUpdated)
            : base(FeatureName, hasChanges, hasUpdated, out usability)
        {
            Secured<int, Value_int> demoModeRangeMin = new Secured<int, Value_int>(hasUpdated);
            demoModeRangeMin = new Secured<int, Value_int>(hasUpdated);
            Secured<int, Value_int> demoModeRangeMax;
            // Each range property hands its secured value back through out. That handle is how the
            // bound gets its number below. The names come out as "DemoMode_DemoModeMin" and
            // "DemoMode_DemoModeMax".
            IntegerImmutableProperty rangeMin = new IntegerImmutableProperty(hasUpdated, out demoModeRangeMin, FeaturePathDM + "Min");
            IntegerImmutableProperty rangeMax = new IntegerImmutableProperty(hasUpdated, out demoModeRangeMax, FeaturePathDM + "Max");
            // The bounds are fixed here at 0 and 3. They are set before DemoModeMode is built,
            // which receives rangeMin and rangeMax as its limits.
            demoModeRangeMin.SetValue(0);
            demoModeRangeMax.SetValue(3);

            // Property names are built from FeatureName, giving "DemoMode_Mode", "DemoMode_State",
            // "DemoMode_SupportedCaps" and "DemoMode_AvailableCaps".
            DemoModeMode = new IntegerWriteableProperty(hasChanges, hasUpdated, out demoModeCurrent, out demoModeDefault,
                rangeMin, rangeMax, FeatureName + "_Mode");
            DemoModeState = new BooleanWriteableProperty(hasChanges, hasUpdated, out enableDemoModeCurrent, out enableDemoModeDefault,
                FeatureName + "_State");
            DemoModeSupported_Set = new SDemoModeCapsProperty(out demoModeSCaps, hasUpdated, FeatureName + "_SupportedCaps");
            DemoModeAvailable_Set = new SDemoModeCapsProperty(out demoModeACaps, hasUpdated, FeatureName + "_AvailableCaps");

            // Only this constructor assigns ProfileControlling_. The sibling and copy constructors
            // leave it to the base.
            ProfileControlling_ = ProfileControllingOptions.ProfileControlsExtension;
            /// The area defines what part of this class will be read/written (or get/set).
            Writeables = new IWriteable[] { DemoModeMode, DemoModeState };
            // The caps go in Immutables, not Writeables, so only mode and state are in the
            // writeable set.
            Immutables = new IImmutable[] { DemoModeAvailable_Set, DemoModeSupported_Set };
        }

        ///
        /// <summary>
        /// Construct a Sibling from given sets of secured information.
        /// </summary>
        public SMMDemoModeFeature(out Secured<int, Value_int> demoModeCurrent, out Secured<int, Value_int> demoModeDefault,
            out Secured<bool, Value_bool> enableDemoModeCurrent, out Secured<bool, Value_bool> enableDemoModeDefault,
            out Secured<VIDEOCAPS_GENERIC, Value_DemoModeCaps> demoModeSCaps, out Secured<VIDEOCAPS_GENERIC, Value_DemoModeCaps> demoModeACaps,
            out Secured<Usability, Value_Usability> usability, SMMDemoModeFeature cousin)
            : base(cousin, out usability)
        {
            // Each out parameter receives the secured value of the new property, so the caller
            // holds handles to this instance, not the cousin's.
            DemoModeMode = new IntegerWriteableProperty(cousin.DemoModeMode, out demoModeCurrent, out demoModeDefault);
            DemoModeState = new BooleanWriteableProperty(cousin.DemoModeState, out enableDemoModeCurrent, out enableDemoModeDefault);
            // Here the out parameter comes first and the cousin second, unlike the
            // IntegerWriteableProperty and BooleanWriteableProperty calls above. Available is
            // built before Supported, the reverse of the primary constructor.
            DemoModeAvailable_Set = new SDemoModeCapsProperty(out demoModeACaps, cousin.DemoModeAvailable_Set);
            DemoModeSupported_Set = new SDemoModeCapsProperty(out demoModeSCaps, cousin.DemoModeSupported_Set);

            /// The area defines what part of this class will be read/written (or get/set).
            Writeables = new IWriteable[] { DemoModeMode, DemoModeState };
            Immutables = new IImmutable[] { DemoModeAvailable_Set, DemoModeSupported_Set };
        }

        ///
        /// <summary>
        /// Construct a Sibling from given old set.
        /// </summary>
        public SMMDemoModeFeature(SMMDemoModeFeature old)
            : base(old)
        {
            // Copy construction takes no out parameters, so the caller gets no secured handles to
            // the new properties.
            DemoModeMode = new IntegerWriteableProperty(old.DemoModeMode);
            DemoModeState = new BooleanWriteableProperty(old.DemoModeState);
            DemoModeAvailable_Set = new SDemoModeCapsProperty(old.DemoModeAvailable_Set);
            DemoModeSupported_Set = new SDemoModeCapsProperty(old.DemoModeSupported_Set);

            /// The area defines what part of this class will be read/written (or get/set).
            Writeables = new IWriteable[] { DemoModeMode, DemoModeState };
            // The Writeables and Immutables lists must match the other two constructors, or the
            // copies would read and write a different set.
            Immutables = new IImmutable[] { DemoModeAvailable_Set, DemoModeSupported_Set };
        }
    }

    /// <summary>
    /// Read-only holder for a VIDEOCAPS_GENERIC flag set. The three constructors follow the
    /// primary, sibling and copy pattern of the features.
    /// </summary>
    [Serializable()]
    public sealed class SDemoModeCapsProperty : Immutable<VIDEOCAPS_GENERIC, Value_DemoModeCaps>
    {
        internal SDemoModeCapsProperty(out Secured<VIDEOCAPS_GENERIC, Value_DemoModeCaps> currentValue, Tracking hasUpdated, String name)
            : base(name, hasUpdated, out currentValue)
        { }

        internal SDemoModeCapsProperty(out Secured<VIDEOCAPS_GENERIC, Value_DemoModeCaps> currentValue, SDemoModeCapsProperty cousin_)
            : base(cousin_, out currentValue)
        { }

        internal SDemoModeCapsProperty(SDemoModeCapsProperty old_)
            : base(old_)
        { }
    }

    /// <summary>
    /// Value wrapper for the demo mode caps. It stores only values that pass TryValidate.
    /// </summary>
    [Serializable]
    public struct Value_DemoModeCaps : IValue<VIDEOCAPS_GENERIC>, IEquatable<VIDEOCAPS_GENERIC>
    {
        #region class members
        ///<summary>
        ///Value_DemoModeCaps struct
        ///</summary>
        private VIDEOCAPS_GENERIC Value_;
        #endregion

        #region public accessor
        ///<summary>
        ///Value_DemoModeCaps struct
        ///</summary>
        public VIDEOCAPS_GENERIC Value
        {
            get
            {
                return Value_;
            }
            set
            {
                // A value that fails validation is dropped without error and the previous value
                // stays.
                if (TryValidating(value))
                {
                    Value_ = GetClone(value);
                }
            }
        }
        #endregion

        #region constructors
        ///<summary>
        /// Value_DemoModeCaps constructed from given value.
        ///</summary>
        public Value_DemoModeCaps(VIDEOCAPS_GENERIC value)
        {
            // A struct constructor must assign every field before the property setter can run. If
            // value then fails validation, Value_ stays at its default.
            Value_ = default(VIDEOCAPS_GENERIC);
            Value = value;
        }
        #endregion

        #region member functions
        ///<summary>
        /// Returns value_ as a string.
        ///</summary>
        ///<returns>Returns the value_ as a string.</returns>
        public override string ToString()
        {
            return Value_.ToString();
        }

        ///<summary>
        /// Tries to parse a string to value_.
        ///</summary>
        ///<param name="s"></param>
        ///<param name="result"></param>
        ///<returns>True if could Parse else false</returns>
        public static bool TryParse(string s, out VIDEOCAPS_GENERIC result)
        {
            // Text that is not an integer leaves tempResult at 0. The result then rests on
            // TryValidate alone.
            int tempResult = 0;
            Int32.TryParse(s, out tempResult);
            result = (VIDEOCAPS_GENERIC)tempResult;
            return TryValidate(result);
        }
        ///<summary>
        /// Tries to parse a string to value_of the instance.
        ///</summary>
        ///<param name="s"></param>
        ///<param name="result"></param>
        ///<returns>True if could Parse else false</returns>
        public bool TryParsing(string s, out VIDEOCAPS_GENERIC result)
        {
            return TryParse(s, out result);
        }

        ///<summary>
        /// Comparison of value_ to other
        ///</summary>
        ///<param name="other"></param>
        ///<returns></returns>
        public bool Equals(VIDEOCAPS_GENERIC other)
        {
            // Compares against a raw VIDEOCAPS_GENERIC, not another wrapper.
            return Value_.Equals(other);
        }

        ///<summary>
        /// Hash code of value_.
        ///</summary>
        ///<returns></returns>
        public override int GetHashCode()
        {
            // The numeric flag value is the hash, so equal caps give equal hashes.
            return (int)Value_;
        }

        ///<summary>
        /// Tests the given value to see if it would be a valid value_.
        ///</summary>
        ///<param name="value"></param>
        ///<returns>True if could validate, else false.</returns>
        public static bool TryValidate(VIDEOCAPS_GENERIC value)
        {
            int castedValue = (int)value;
            int dm_caps_demoMode = (int)VIDEOCAPS_GENERIC.DMC_DEMOMODE;
            int dm_caps_dispSetting = (int)VIDEOCAPS_GENERIC.DMC_DISP_SETTINGS;
            // Passes when every bit of DMC_DEMOMODE, or every bit of DMC_DISP_SETTINGS, is set.
            // Other bits may be present alongside either one.
            if ((dm_caps_demoMode == (castedValue & dm_caps_demoMode)) || (dm_caps_dispSetting == (castedValue & dm_caps_dispSetting)))
                return true;

            return false;
        }

        ///<summary>
        /// Tests the given value to see if it would be a valid value_.
        ///</summary>
        ///<param name="value"></param>
        ///<returns>True if could validate, else false.</returns>
        public bool TryValidating(VIDEOCAPS_GENERIC value)
        {
            return TryValidate(value);
        }

        ///<summary>
        /// data clone method
        ///</summary>
        ///<param name="value"></param>
        ///<returns></returns>
        public VIDEOCAPS_GENERIC GetClone(VIDEOCAPS_GENERIC value)
        {
            // VIDEOCAPS_GENERIC is a value type, so returning it already yields an independent
            // copy.
            return value;
        }
        #endregion
    }
}
