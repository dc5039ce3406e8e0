/*
 * Defines the AAMode feature's settings and the SAAMode class that owns them. ASTT_Value holds a
 * DE, ASD_Value an SSAAA and ASE_Value an AAMode, and each is validated by its Value_ companion's
 * static TryValidate. SAAMode follows the same three-constructor scheme as SAAA: fresh with names
 * and shared Tracking objects, derived from a cousin_, or copied from an old_. It exposes its
 * settings through Writeables.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
    /// <summary>
    /// AAMode setting for the AAMode feature
    /// </summary>
    [Serializable]
    public sealed class ASTT_Value : Writeable<DE, Value_DE>
    {
        /// <summary>
        /// Compact form of the same pattern: the base gets the name and Tracking objects and
        /// assigns both out handles, which go back to the caller.
        /// </summary>
        internal ASTT_Value(out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue, Tracking hasChanges, Tracking hasUpdated, string name) :
        base(name, hasChanges, hasUpdated, out currentValue, out defaultValue) { }

        /// <summary>
        /// Built from cousin_; the base assigns this instance's out handles without a name or
        /// Tracking argument.
        /// </summary>
        internal ASTT_Value(out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue, ASTT_Value cousin_) :
        base(cousin_, out currentValue, out defaultValue) { }

        /// <summary>
        /// Copy from old_; no handles are returned.
        /// </summary>
        internal ASTT_Value(ASTT_Value old_) : base(old_) { }


        /// <summary>
        /// Same DE check as AAA_Control and GI_Control, so all three accept the same values.
        /// </summary>
        protected override bool Validate(DE value) { return Value_DE.TryValidate(value); }

    } // class ASTT_Value


    /// <summary>
    /// AAMode value for the AAMode feature
    /// </summary>
    [Serializable]
    public sealed class ASE_Value : Writeable<AAMode, Value_AAMode>
    {
        internal ASE_Value(out Secured<AAMode, Value_AAMode> currentValue, out Secured<AAMode, Value_AAMode> defaultValue, Tracking hasChanges, Tracking hasUpdated, string name) :
        base(name, hasChanges, hasUpdated, out currentValue, out defaultValue) { }

        internal ASE_Value(out Secured<AAMode, Value_AAMode> currentValue, out Secured<AAMode, Value_AAMode> defaultValue, ASE_Value cousin_) :
        base(cousin_, out currentValue, out defaultValue) { }

        internal ASE_Value(ASE_Value old_) : base(old_) { }


        /// <summary>
        /// Valid AAMode values are decided solely by Value_AAMode.TryValidate.
        /// </summary>
        protected override bool Validate(AAMode Source) { return Value_AAMode.TryValidate(Source); }

    } // class ASE_Value


    /// <summary>
    /// SSAAA value for the AAMode feature
    /// </summary>
    [Serializable]
    public sealed class ASD_Value : Writeable<SSAAA, Value_SSAAA>
    {
        internal ASD_Value(out Secured<SSAAA, Value_SSAAA> currentValue, out Secured<SSAAA, Value_SSAAA> defaultValue, Tracking hasChanges, Tracking hasUpdated, string name) :
        base(name, hasChanges, hasUpdated, out currentValue, out defaultValue) { }

        internal ASD_Value(out Secured<SSAAA, Value_SSAAA> currentValue, out Secured<SSAAA, Value_SSAAA> defaultValue, ASD_Value cousin_) :
        base(cousin_, out currentValue, out defaultValue) { }

        internal ASD_Value(ASD_Value old_) : base(old_) { }


        /// <summary>
        /// Uses Value_SSAAA.TryValidate like SSAAA_Level, so both settings accept the same SSAAA
        /// values.
        /// </summary>
        protected override bool Validate(SSAAA Source) { return Value_SSAAA.TryValidate(Source); }

    } // class ASD_Value



    /// <summary>
    /// AAMode feature definition
    /// </summary>
    [Serializable]
    public sealed class SAAMode : Feature
    {
        /// <summary>
        /// Declared in the same order, ASTT, ASD, ASE, as the entries in Writeables.
        /// </summary>
        public ASTT_Value ASTTValue;
        public ASD_Value ASDValue;
        public ASE_Value ASEValue;

        /// <summary>
        /// The feature is named with nameASEValue, the name also given to ASEValue, not the first
        /// setting's name. All three children share the hasChanges and hasUpdated references with
        /// the feature.
        /// </summary>
        internal SAAMode(out Secured<DE, Value_DE> ASTTValue_Current_, out Secured<DE, Value_DE> ASTTValue_Default_, 
                         out Secured<SSAAA, Value_SSAAA> ASDValue_Current_, out Secured<SSAAA, Value_SSAAA> ASDValue_Default_,
                         out Secured<AAMode, Value_AAMode> ASEValue_Current_, out Secured<AAMode, Value_AAMode> ASEValue_Default_,
                         out Secured<Usability, Value_Usability> usability_,
                         Tracking hasChanges, Tracking hasUpdated,
                         string nameASTTValue,
                         string nameASDValue,
                         string nameASEValue) :
            base(nameASEValue, hasChanges, hasUpdated, out usability_)
        {
            ASTTValue = new ASTT_Value(out ASTTValue_Current_, out ASTTValue_Default_, hasChanges, hasUpdated, nameASTTValue);
            ASDValue = new ASD_Value(out ASDValue_Current_, out ASDValue_Default_, hasChanges, hasUpdated, nameASDValue);
            ASEValue = new ASE_Value(out ASEValue_Current_, out ASEValue_Default_, hasChanges, hasUpdated, nameASEValue);
            // Writeables order is ASTTValue, ASDValue, ASEValue, while the constructor hands out
            // their handle pairs in the same sequence.
            Writeables = new IWriteable[] { ASTTValue, ASDValue, ASEValue };
        }

        /// <summary>
        /// Reads all three children of cousin_, so it needs a fully built cousin; this instance's
        /// handles return through the out parameters.
        /// </summary>
        internal SAAMode(out Secured<DE, Value_DE> ASTTValue_Current_, out Secured<DE, Value_DE> ASTTValue_Default_, 
                         out Secured<SSAAA, Value_SSAAA> ASDValue_Current_, out Secured<SSAAA, Value_SSAAA> ASDValue_Default_,
                         out Secured<AAMode, Value_AAMode> ASEValue_Current_, out Secured<AAMode, Value_AAMode> ASEValue_Default_,
                         out Secured<Usability, Value_Usability> usability_, 
                         SAAMode cousin_) :
            base(cousin_, out usability_)
        {
            ASTTValue = new ASTT_Value(out ASTTValue_Current_, out ASTTValue_Default_, cousin_.ASTTValue);
            ASDValue = new ASD_Value(out ASDValue_Current_, out ASDValue_Default_, cousin_.ASDValue);
            ASEValue = new ASE_Value(out ASEValue_Current_, out ASEValue_Default_, cousin_.ASEValue);
            Writeables = new IWriteable[] { ASTTValue, ASDValue, ASEValue };
        }

        /// <summary>
        /// Copies each child from old_ and rebuilds Writeables around the copies; no handles are
        /// returned.
        /// </summary>
        internal SAAMode(SAAMode old_) : base(old_) 
        {
            ASTTValue = new ASTT_Value(old_.ASTTValue);
            ASDValue = new ASD_Value(old_.ASDValue);
            ASEValue = new ASE_Value(old_.ASEValue);
            Writeables = new IWriteable[] { ASTTValue, ASDValue, ASEValue };
        }
    } // class SAAMode

}
