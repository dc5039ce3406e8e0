/*
 * Defines four typed settings and the SAAA feature that groups them. Each setting class wraps one
 * value type together with its Value_ companion, and its Validate override forwards to that
 * companion's static TryValidate. SAAA builds all four settings the same way it is built itself:
 * fresh, with names and shared Tracking objects; from a cousin_; or copied from an old_ instance.
 * It then lists them in Writeables. The out parameters carry the Secured current and default
 * handles, assigned by the base constructors, back to whoever constructs the feature.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
    /// <summary>
    /// control for the feature
    /// </summary>
    [Serializable]
    public sealed class AAA_Control : Writeable<DE, Value_DE>
    {
        /// <summary>
        /// Fresh setting: the base constructor receives the name and both Tracking objects and
        /// assigns the two out Secured handles, which pass straight back to this constructor's
        /// caller.
        /// </summary>
        internal AAA_Control(out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue, Tracking hasChanges, Tracking hasUpdated, string name)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        { }

        /// <summary>
        /// Built from cousin_ with no name or Tracking arguments of its own; the base still has to
        /// assign both out handles, so the caller gets handles for this new instance.
        /// </summary>
        internal AAA_Control(out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue, AAA_Control cousin_)
            : base(cousin_, out currentValue, out defaultValue)
        { }

        /// <summary>
        /// Copies from old_ and takes no out parameters, so the caller receives no Secured handles
        /// for the copy.
        /// </summary>
        internal AAA_Control(AAA_Control old_)
            : base(old_)
        { }

        /// <summary>
        /// The only check is Value_DE.TryValidate, the same static check used by the other DE
        /// settings here, ASTT_Value and GI_Control.
        /// </summary>
        protected override bool Validate(DE value)
        {
            return Value_DE.TryValidate(value);
        }

    } // class AAA_Control

    /// <summary>
    /// method for the feature
    /// </summary>
    [Serializable]
    public sealed class AAA_Method : Writeable<AAAMethod, Value_AAA>
    {
        internal AAA_Method(out Secured<AAAMethod, Value_AAA> currentValue, out Secured<AAAMethod, Value_AAA> defaultValue, Tracking hasChanges, Tracking hasUpdated, string name)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        { }

        internal AAA_Method(out Secured<AAAMethod, Value_AAA> currentValue, out Secured<AAAMethod, Value_AAA> defaultValue, AAA_Method cousin_)
            : base(cousin_, out currentValue, out defaultValue)
        { }

        internal AAA_Method(AAA_Method old_)
            : base(old_)
        { }

        /// <summary>
        /// Forwards to Value_AAA.TryValidate; what counts as a valid AAAMethod is decided there,
        /// not here.
        /// </summary>
        protected override bool Validate(AAAMethod Source)
        {
            return Value_AAA.TryValidate(Source);
        }

    } // class AAA_Method

    /// <summary>
    /// SSAAA level for the feature
    /// </summary>
    [Serializable]
    public sealed class SSAAA_Level : Writeable<SSAAA, Value_SSAAA>
    {
        internal SSAAA_Level(out Secured<SSAAA, Value_SSAAA> currentValue, out Secured<SSAAA, Value_SSAAA> defaultValue, Tracking hasChanges, Tracking hasUpdated, string name)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        { }

        internal SSAAA_Level(out Secured<SSAAA, Value_SSAAA> currentValue, out Secured<SSAAA, Value_SSAAA> defaultValue, SSAAA_Level cousin_)
            : base(cousin_, out currentValue, out defaultValue)
        { }

        internal SSAAA_Level(SSAAA_Level old_)
            : base(old_)
        { }

        /// <summary>
        /// SSAAA values are accepted exactly when Value_SSAAA.TryValidate accepts them, which is
        /// the same rule ASD_Value uses.
        /// </summary>
        protected override bool Validate(SSAAA Source)
        {
            return Value_SSAAA.TryValidate(Source);
        }

    } // class SSAAA_Level

    /// <summary>
    /// MSAAA level for the feature
    /// </summary>
    [Serializable]
    public sealed class MSAAA_Level : Writeable<MSAAA, Value_MSAAA>
    {
        internal MSAAA_Level(out Secured<MSAAA, Value_MSAAA> currentValue, out Secured<MSAAA, Value_MSAAA> defaultValue, Tracking hasChanges, Tracking hasUpdated, string name)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        { }

        internal MSAAA_Level(out Secured<MSAAA, Value_MSAAA> currentValue, out Secured<MSAAA, Value_MSAAA> defaultValue, MSAAA_Level cousin_)
            : base(cousin_, out currentValue, out defaultValue)
        { }

        internal MSAAA_Level(MSAAA_Level old_)
            : base(old_)
        { }

        /// <summary>
        /// Forwards to Value_MSAAA.TryValidate, following the same pattern as the other three
        /// settings.
        /// </summary>
        protected override bool Validate(MSAAA Source)
        {
            return Value_MSAAA.TryValidate(Source);
        }

    } // class MSAAA_Level

    /// <summary>
    /// AAA feature definition
    /// </summary>
    [Serializable]
    public sealed class SAAA : Feature
    {
        /// <summary>
        /// Public fields assigned only in the constructors; Writeables holds the same object
        /// references, so reassigning one of these fields later leaves that array pointing at the
        /// earlier object.
        /// </summary>
        public AAA_Control AAAControl;
        public AAA_Method AAAMethod;
        public SSAAA_Level SSAAALevel;
        public MSAAA_Level MSAAALevel;


        /// <summary>
        /// Main constructor: the feature takes nameAAAEnable as its own name, the same name
        /// AAAControl gets, and the base assigns usability_. All four children receive the same
        /// hasChanges and hasUpdated references as the feature.
        /// </summary>
        internal SAAA(out Secured<DE, Value_DE> enableAAA_Current_, 
                      out Secured<DE, Value_DE> enableAAA_Default_, 
                      out Secured<AAAMethod, Value_AAA> methodAAA_Current_, 
                      out Secured<AAAMethod, Value_AAA> methodAAA_Default_, 
                      out Secured<SSAAA, Value_SSAAA> levelSSAAA_Current_, 
                      out Secured<SSAAA, Value_SSAAA> levelSSAAA_Default_, 
                      out Secured<MSAAA, Value_MSAAA> levelMSAAA_Current_, 
                      out Secured<MSAAA, Value_MSAAA> levelMSAAA_Default_, 
                      out Secured<Usability, Value_Usability> usability_,
                      Tracking hasChanges, Tracking hasUpdated,
                      string nameAAAEnable,
                      string nameAAAMethod,
                      string nameSSAAALevel,
                      string nameMSAAALevel)
            : base(nameAAAEnable, hasChanges, hasUpdated, out usability_)
        {
            // Each child constructor fills one current/default pair; the constructor can only
            // return once all four pairs and usability_ have been assigned.
            AAAControl = new AAA_Control(out enableAAA_Current_, out enableAAA_Default_, hasChanges, hasUpdated, nameAAAEnable);
            AAAMethod = new AAA_Method(out methodAAA_Current_, out methodAAA_Default_, hasChanges, hasUpdated, nameAAAMethod);
            SSAAALevel = new SSAAA_Level(out levelSSAAA_Current_, out levelSSAAA_Default_, hasChanges, hasUpdated, nameSSAAALevel);
            MSAAALevel = new MSAAA_Level(out levelMSAAA_Current_, out levelMSAAA_Default_, hasChanges, hasUpdated, nameMSAAALevel);
            // Order is AAAControl, AAAMethod, SSAAALevel, MSAAALevel, which matches the field
            // declarations; anything walking Writeables sees the settings in this order.
            Writeables = new IWriteable[] { AAAControl, AAAMethod, SSAAALevel, MSAAALevel };
        }

        /// <summary>
        /// Each child is built from the cousin's matching child, so cousin_ and its four fields
        /// must be non-null. Handles for this instance come back through the out parameters, as in
        /// the main constructor.
        /// </summary>
        internal SAAA(out Secured<DE, Value_DE> enableAAA_Current_, 
                      out Secured<DE, Value_DE> enableAAA_Default_, 
                      out Secured<AAAMethod, Value_AAA> methodAAA_Current_, 
                      out Secured<AAAMethod, Value_AAA> methodAAA_Default_, 
                      out Secured<SSAAA, Value_SSAAA> levelSSAAA_Current_, 
                      out Secured<SSAAA, Value_SSAAA> levelSSAAA_Default_, 
                      out Secured<MSAAA, Value_MSAAA> levelMSAAA_Current_, 
                      out Secured<MSAAA, Value_MSAAA> levelMSAAA_Default_, 
                      out Secured<Usability, Value_Usability> usability_,
                      SAAA cousin_)
            : base(cousin_, out usability_)
        {
            AAAControl = new AAA_Control(out enableAAA_Current_, out enableAAA_Default_, cousin_.AAAControl);
            AAAMethod = new AAA_Method(out methodAAA_Current_, out methodAAA_Default_, cousin_.AAAMethod);
            SSAAALevel = new SSAAA_Level(out levelSSAAA_Current_, out levelSSAAA_Default_, cousin_.SSAAALevel);
            MSAAALevel = new MSAAA_Level(out levelMSAAA_Current_, out levelMSAAA_Default_, cousin_.MSAAALevel);
            Writeables = new IWriteable[] { AAAControl, AAAMethod, SSAAALevel, MSAAALevel };
        }

        /// <summary>
        /// Copy constructor: each child is copied from old_'s matching child and no handles are
        /// returned. Writeables is rebuilt so that it refers to the new children rather than
        /// old_'s.
        /// </summary>
        internal SAAA(SAAA old_)
            : base(old_)
        {
            AAAControl = new AAA_Control(old_.AAAControl);
            AAAMethod = new AAA_Method(old_.AAAMethod);
            SSAAALevel = new SSAAA_Level(old_.SSAAALevel);
            MSAAALevel = new MSAAA_Level(old_.MSAAALevel);
            Writeables = new IWriteable[] { AAAControl, AAAMethod, SSAAALevel, MSAAALevel };
        }


    } // class SAAA

}
