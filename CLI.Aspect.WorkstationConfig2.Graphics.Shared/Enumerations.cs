namespace VELVIVEX.CLI.Aspect.WorkstationConfig2.Graphics.Shared
{
    using VELVIVEX.CLI.Foundation;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    
    /// <summary>
    /// Quad Buffer Stereo Mode Enumeration
    /// </summary>
    public enum QBSTEREO
    {
        /// <summary>
        /// The numbers follow each name as written, not the order of the lines. Any code that
        /// stores or compares the integer value depends on these exact numbers.
        /// </summary>
        Disable = 0,
        EnableQbsActiveSync = 1,
        EnableViaBlueLine = 2,
        EnableQbsPassive = 3,
        EnableQbsPassiveHInverted = 4,
        EnableQbsPassiveVInverted = 5,
        EnableQuadAutoStereo = 6,
        EnableQuadAutoStereoH = 7,
        EnableTridilityAutoStereo = 9,
        EnableSamsungAutoStereo = 8
    }
   
    /// <summary>
    /// The backing field is assigned before Value is set because a struct constructor must assign
    /// every field before it can call an instance member such as the Value setter.
    /// </summary>
    [Serializable]
    public struct Value_QBSTEREO : IValue<QBSTEREO>, IEquatable<QBSTEREO>
    {
        private QBSTEREO Value_;
        public override string ToString()
        {
            return Value_.ToString();
        }
        public Value_QBSTEREO(QBSTEREO value)
        {
            // Disable is the fallback the field holds if the setter rejects the value passed in.
            Value_ = QBSTEREO.Disable;
            Value = value;
        }
        public QBSTEREO Value
        {
            get
            {
                return Value_;
            }
            set
            {
                // A value that fails validation is dropped with no error, and the previous value
                // stays. For now TryValidate accepts every value, so every assignment is kept.
                if (TryValidating(value))
                {
                    Value_ = GetClone(value);
                }
            }
        }
        public static bool TryParse(String s, out QBSTEREO result)
        {
            // result is Disable whenever the method returns false, so callers must check the
            // return value before trusting result.
            result = QBSTEREO.Disable;
            QBSTEREO qbs = QBSTEREO.Disable;
            // Matching ignores case, so "disable" and "DISABLE" both give QBSTEREO.Disable. Only
            // the names listed in this chain are recognised. Any other string, including null or
            // empty, returns false.
            if (String.Compare(QBSTEREO.Disable.ToString(), s, true) == 0) { qbs = QBSTEREO.Disable; }
            else if (String.Compare(QBSTEREO.EnableViaBlueLine.ToString(), s, true) == 0) { qbs = QBSTEREO.EnableViaBlueLine; }
            else if (String.Compare(QBSTEREO.EnableQbsActiveSync.ToString(), s, true) == 0) { qbs = QBSTEREO.EnableQbsActiveSync; }
            else if (String.Compare(QBSTEREO.EnableQbsPassive.ToString(), s, true) == 0) { qbs = QBSTEREO.EnableQbsPassive; }
            else if (String.Compare(QBSTEREO.EnableQbsPassiveHInverted.ToString(), s, true) == 0) { qbs = QBSTEREO.EnableQbsPassiveHInverted; }
            else if (String.Compare(QBSTEREO.EnableQbsPassiveVInverted.ToString(), s, true) == 0) { qbs = QBSTEREO.EnableQbsPassiveVInverted; }
            else if (String.Compare(QBSTEREO.EnableQuadAutoStereo.ToString(), s, true) == 0) { qbs = QBSTEREO.EnableQuadAutoStereo; }
            else if (String.Compare(QBSTEREO.EnableQuadAutoStereoH.ToString(), s, true) == 0) { qbs = QBSTEREO.EnableQuadAutoStereoH; }
            else { return false; }
            result = qbs;
            return true;
        }
        public bool TryParsing(String s, out QBSTEREO result)
        {
            return TryParse(s, out result);
        }
        public bool Equals(QBSTEREO other)
        {
            return Value_ == other;
        }
        public override int GetHashCode()
        {
            // The hash comes from the same stored enum that Equals compares, so equal values give
            // equal hashes.
            return Value.GetHashCode();
        }
        public static bool TryValidate(QBSTEREO value)
        {
            return true;
        }
        public bool TryValidating(QBSTEREO value)
        {
            return TryValidate(value);
        }
        /// <summary>
        /// The enum is a value type, so giving back the argument already acts as a copy.
        /// </summary>
        public QBSTEREO GetClone(QBSTEREO value)
        {
            return value;
        }
    }
    [Serializable]
    public sealed class QuadBufferStereo_Control : Writeable<QBSTEREO, Value_QBSTEREO>
    {
        /// <summary>
        /// This list can be shared. A cousin and a copy both keep this same instance, so any mode
        /// added through one is allowed by all of them.
        /// </summary>
        private List<QBSTEREO> SupportedStereoModes_;
        /// <summary>
        /// Each call gives back a new array, so changes to the array do not reach the stored list.
        /// The result is null only if the list field is null.
        /// </summary>
        public QBSTEREO[] SupportedStereoModes { get { QBSTEREO[] result = null; if (SupportedStereoModes_ != null) { result = SupportedStereoModes_.ToArray(); } return result; } }

        internal QuadBufferStereo_Control(string name, Tracking hasChanges, Tracking hasUpdated, out Secured<QBSTEREO, Value_QBSTEREO> currentValue, out Secured<QBSTEREO, Value_QBSTEREO> defaultValue, out List<QBSTEREO> supportedStereoModes)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
            // The new empty list is also handed out to the caller, who fills it with the modes the
            // driver reports. Until then, Validate turns down every stereo mode.
            SupportedStereoModes_ = supportedStereoModes = new List<QBSTEREO>();
        }
        internal QuadBufferStereo_Control(QuadBufferStereo_Control cousin, out Secured<QBSTEREO, Value_QBSTEREO> currentValue, out Secured<QBSTEREO, Value_QBSTEREO> defaultValue, out List<QBSTEREO> supportedStereoModes)
            : base(cousin, out currentValue, out defaultValue) { SupportedStereoModes_ = supportedStereoModes = cousin.SupportedStereoModes_; }
        /// <summary>
        /// A copy keeps the original's list object, so filling the list later affects both.
        /// </summary>
        internal QuadBufferStereo_Control(QuadBufferStereo_Control old) : base(old) { SupportedStereoModes_ = old.SupportedStereoModes_; }
        protected override bool Validate(QBSTEREO value)
        {
           // A mode passes only if it is in the supported list, so an empty list accepts nothing.
           // This check is stricter than Value_QBSTEREO.TryValidate, which accepts every mode.
           return SupportedStereoModes_.Contains(value);
        }
    }

    [Serializable]
    public sealed class DualScreenMode_Control : Writeable<DE, Value_DE>
    {
        internal DualScreenMode_Control( string name, Tracking hasChanges, Tracking hasUpdated, out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue )
            : base( name, hasChanges, hasUpdated, out currentValue, out defaultValue )
        {
        }

        /// <summary>
        /// The cousin form shares the cousin control's stored values. The copy form below gets its
        /// own values.
        /// </summary>
        internal DualScreenMode_Control( DualScreenMode_Control cousin, out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue )
            : base( cousin, out currentValue, out defaultValue )
        {
        }

        internal DualScreenMode_Control( DualScreenMode_Control old )
            : base( old )
        {
        }

        protected override bool Validate( DE value )
        {
            // Dual screen mode accepts any value that Value_DE accepts, with no check that depends
            // on the driver.
            return Value_DE.TryValidate( value );
        }
    }

    [Serializable]
    public sealed class TenBitPixelFormat_Control : Writeable<DE, Value_DE>
    {
        internal TenBitPixelFormat_Control( string name, Tracking hasChanges, Tracking hasUpdated, out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue )
            : base( name, hasChanges, hasUpdated, out currentValue, out defaultValue )
        {
        }

        internal TenBitPixelFormat_Control( TenBitPixelFormat_Control cousin, out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue )
            : base( cousin, out currentValue, out defaultValue )
        {
        }

        internal TenBitPixelFormat_Control( TenBitPixelFormat_Control old )
            : base( old )
        {
        }

        protected override bool Validate( DE value )
        {
            // Ten-bit pixel format uses the same rule as Value_DE, with nothing more that depends
            // on the driver.
            return Value_DE.TryValidate( value );
        }
    }

    [Serializable]
    public sealed class GPULoadBalance_Control : Writeable<DE, Value_DE>
    {
        internal GPULoadBalance_Control(string name, Tracking hasChanges, Tracking hasUpdated, out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        internal GPULoadBalance_Control(GPULoadBalance_Control cousin, out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
        }

        internal GPULoadBalance_Control(GPULoadBalance_Control old)
            : base(old)
        {
        }

        protected override bool Validate(DE value)
        {
            // GPU load balancing uses the same rule as Value_DE, with nothing more that depends on
            // the driver.
            return Value_DE.TryValidate(value);
        }
    }

    /// <summary>
    /// Stores the attributes for the quad buffer stereo feature.
    /// </summary>
    [Serializable]
    public sealed class QuadBufferStereo_Feature : Feature
    {
        /// <summary>
        /// A descriptive name in human readable format.
        /// </summary>
        public static readonly string MyName = "Quad Buffer Stereo";
       
        /// <summary>
        /// Reference the control for the writable control
        /// </summary>
        public QuadBufferStereo_Control Control;

        /// <summary>
        /// Constructor of the aspect(XML) object.
        /// </summary>
        /// <param name="currentValue">The current quad buffer stereo mode</param>
        /// <param name="defaultValue">The default quad buffer stereo mode.</param>
        /// <param name="hasChanges">Whether or not the current value is different than the default value.</param>
        /// <param name="hasUpdated">Whether or not the current value has changed.</param>
        /// <param name="usability">Whether this feature is applicable to the current driver.</param>
        /// <param name="supportedStereoModes"></param>
        public QuadBufferStereo_Feature(
                Tracking hasChanges,
                Tracking hasUpdated,
                out Secured<Usability, Value_Usability> usability,
                out Secured<QBSTEREO, Value_QBSTEREO> currentValue, out Secured<QBSTEREO, Value_QBSTEREO> defaultValue, out List<QBSTEREO> supportedStereoModes)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            // The supported mode list made by the control is passed back out through
            // supportedStereoModes, so the caller can fill the list the control validates against.
            Control = new QuadBufferStereo_Control(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue, out supportedStereoModes);
            // Each feature has a single writeable setting, its control.
            Writeables = new IWriteable[] { Control };
        }

        /// <summary>
        /// Alternative constructor that shares its values with a cousin feature
        /// </summary>
        /// <param name="cousin"></param>
        /// <param name="currentValue"></param>
        /// <param name="defaultValue"></param>
        /// <param name="usability"></param>
        /// <param name="supportedStereoModes"></param>
        public QuadBufferStereo_Feature(QuadBufferStereo_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<QBSTEREO, Value_QBSTEREO> currentValue, out Secured<QBSTEREO, Value_QBSTEREO> defaultValue, out List<QBSTEREO> supportedStereoModes)
            : base(cousin, out usability)
        {

            // The new control is tied to the cousin's control, so both features read and write the
            // same stereo value and mode list.
            Control = new QuadBufferStereo_Control(cousin.Control, out currentValue, out defaultValue, out supportedStereoModes);
            Writeables = new IWriteable[] { Control };
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="old">The object to copy.</param>
        public QuadBufferStereo_Feature(QuadBufferStereo_Feature old)
            : base(old)
        {
            // The control is rebuilt from the old one so this copy does not hold the same control
            // object as old.
            Control = new QuadBufferStereo_Control(old.Control);
            Writeables = new IWriteable[] { Control };
        }
       
    }

    /// <summary>
    /// Stores the attributes for the dual screen mode feature.
    /// </summary>
    [System.SerializableAttribute()]    // Because we have variables with our classes, this is need to make them serializable to file.
    public sealed class DualScreenMode_Feature : Feature
    {
        /// <summary>
        /// A descriptive name in human readable format.
        /// </summary>
        public static readonly string MyName = "Dual Screen Mode";


        /// <summary>
        /// Reference the control for the writable control
        /// </summary>
        public DualScreenMode_Control Control;

        /// <summary>
        /// Constructor of the aspect(XML) object.
        /// </summary>
        /// <param name="currentValue">Whether dual screen mode is enabled or not.</param>
        /// <param name="defaultValue">Whether dual screen mode is enabled by default or not.</param>
        /// <param name="hasChanges">Whether or not the current value is different than the default value.</param>
        /// <param name="hasUpdated">Whether or not the current value has changed.</param>
        /// <param name="usability">Whether this feature is applicable to the current driver.</param>
        public DualScreenMode_Feature( Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue  )
            : base( MyName, hasChanges, hasUpdated, out usability )
        {
            // The name passed to the control is the same one used for the feature.
            Control = new DualScreenMode_Control( MyName, hasChanges, hasUpdated, out currentValue, out defaultValue );
            Writeables = new IWriteable[] { Control };
        }

        /// <summary>
        /// Alternative constructor that shares its values with a cousin feature
        /// </summary>
        /// <param name="cousin"></param>
        /// <param name="currentValue"></param>
        /// <param name="defaultValue"></param>
        /// <param name="usability"></param>
        public DualScreenMode_Feature( DualScreenMode_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue )
            : base( cousin, out usability )
        {
            // The control shares its stored values with the cousin's control, so a change made
            // through either one is seen by both.
            Control = new DualScreenMode_Control( cousin.Control, out currentValue, out defaultValue );
            Writeables = new IWriteable[] { Control };
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="old">The object to copy.</param>
        public DualScreenMode_Feature( DualScreenMode_Feature old )
            : base( old )
        {
            Control = new DualScreenMode_Control( old.Control );
            Writeables = new IWriteable[] { Control };
        }
    }

    /// <summary>
    /// Stores the attributes for the ten-bit pixel format feature.
    /// </summary>
    [System.SerializableAttribute()]    // Because we have variables with our classes, this is need to make them serializable to file.
    public sealed class TenBitPixelFormat_Feature : Feature
    {
        /// <summary>
        /// A descriptive name in human readable format.
        /// </summary>
        public static readonly string MyName = "Ten Bit Pixel Format";


        /// <summary>
        /// Reference the control for the writable control
        /// </summary>
        public TenBitPixelFormat_Control Control;

        /// <summary>
        /// Constructor of the aspect(XML) object.
        /// </summary>
        /// <param name="currentValue">Whether TenBitPixelFormat is enabled or not.</param>
        /// <param name="defaultValue">Whether the default TenBitPixelFormat is enabled or not.</param>
        /// <param name="hasChanges">Whether or not the current value is different than the default value.</param>
        /// <param name="hasUpdated">Whether or not the current value has changed.</param>
        /// <param name="usability">Whether this feature is applicable to the current driver.</param>
        public TenBitPixelFormat_Feature( Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue )
            : base( MyName, hasChanges, hasUpdated, out usability )
        {
            // The ten-bit control reports through the same hasChanges and hasUpdated objects as
            // its feature.
            Control = new TenBitPixelFormat_Control( MyName, hasChanges, hasUpdated, out currentValue, out defaultValue );
            Writeables = new IWriteable[] { Control };
        }

        /// <summary>
        /// Alternative constructor that shares its values with a cousin feature
        /// </summary>
        /// <param name="cousin"></param>
        /// <param name="currentValue"></param>
        /// <param name="defaultValue"></param>
        /// <param name="usability"></param>
        public TenBitPixelFormat_Feature( TenBitPixelFormat_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue )
            : base( cousin, out usability )
        {
            // Sharing through the cousin means the GPU and system views hold one ten-bit setting
            // between them.
            Control = new TenBitPixelFormat_Control( cousin.Control, out currentValue, out defaultValue );
            Writeables = new IWriteable[] { Control };
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="old">The object to copy.</param>
        public TenBitPixelFormat_Feature( TenBitPixelFormat_Feature old )
            : base( old )
        {
            Control = new TenBitPixelFormat_Control( old.Control );
            Writeables = new IWriteable[] { Control };
        }
    }

    /// <summary>
    /// Stores the attributes for the GPULoadBalance feature.
    /// </summary>
    [Serializable]
    public sealed class GPULoadBalance_Feature : Feature
    {
        /// <summary>
        /// A descriptive name in human readable format.
        /// </summary>
        public static readonly string MyName = "GPULoadBalance";


        /// <summary>
        /// Reference the control for the writable control
        /// </summary>
        public GPULoadBalance_Control Control;

        /// <summary>
        /// Constructor of the aspect(XML) object.
        /// </summary>
        /// <param name="currentValue">Whether GPU load balance is enabled or not.</param>
        /// <param name="defaultValue">Whether the default GPU load balance is enabled or not.</param>
        /// <param name="hasChanges">Whether or not the current value is different than the default value.</param>
        /// <param name="hasUpdated">Whether or not the current value has changed.</param>
        /// <param name="usability">Whether this feature is applicable to the current driver.</param>
        public GPULoadBalance_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            // MyName has no spaces, unlike the names of the other three features, and it is used
            // as given for both the feature and its control.
            Control = new GPULoadBalance_Control(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue);
            Writeables = new IWriteable[] { Control };
        }

        /// <summary>
        /// Alternative constructor that shares its values with a cousin feature
        /// </summary>
        /// <param name="cousin"></param>
        /// <param name="currentValue"></param>
        /// <param name="defaultValue"></param>
        /// <param name="usability"></param>
        public GPULoadBalance_Feature(GPULoadBalance_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue)
            : base(cousin, out usability)
        {
            // When called from the aspect, the cousin is always the system aspect's feature, so
            // every GPU context reads and writes one load balance value.
            Control = new GPULoadBalance_Control(cousin.Control, out currentValue, out defaultValue);
            Writeables = new IWriteable[] { Control };
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="old">The object to copy.</param>
        public GPULoadBalance_Feature(GPULoadBalance_Feature old)
            : base(old)
        {
            // The copy gets its own control, rebuilt from the old one.
            Control = new GPULoadBalance_Control(old.Control);
            Writeables = new IWriteable[] { Control };
        }
    }
}
