/*
 * Builds the setting objects for several 3D features, each a Feature that owns one or more
 * controls. Every class has three constructors. The primary one creates fresh controls under the
 * given names and Tracking objects. The cousin one builds each control from the matching control
 * of cousin_. The copy one clones old_. The first two hand the secured current, default and
 * usability slots back through out parameters so the owner can fill them; the copy hands out
 * nothing. All three constructors list the same controls, in the same order, in Writeables and,
 * for SAA, in Immutables.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
    // The features of SRadeon3D whose controls stand in this folder but whose features did not:
    // each follows SH3D and SEQAA (primary, cousin and copy constructors).

    /// <summary>
    /// The main 3D quality preference (SRadeon3D.Main).
    /// </summary>
    [Serializable]
    public sealed class SMain3D : Feature
    {
        /// <summary>
        /// The feature's only control. Writeables holds this same object, so assigning a new
        /// control to the field later would leave Writeables pointing at the old one.
        /// </summary>
        public SMain3D_Control Control;

        /// <summary>
        /// usability_ is assigned by the base constructor, and current_ and default_ by the
        /// control's constructor. Both Tracking objects go to the control as well, so a change to
        /// it is reported through the same trackers as the feature.
        /// </summary>
        internal SMain3D(out Secured<COPBQO, Value_COPBQO> current_, out Secured<COPBQO, Value_COPBQO> default_, out Secured<Usability, Value_Usability> usability_, Tracking hasChanges, Tracking hasUpdated, string name)
            : base(name, hasChanges, hasUpdated, out usability_)
        {
            Control = new SMain3D_Control(out current_, out default_, hasChanges, hasUpdated, name);
            Writeables = new IWriteable[] { Control };
        }

        /// <summary>
        /// Takes no name or trackers as arguments; the base and the control derive them from
        /// cousin_. Still hands slots out for the caller, so cousin_ must already be fully built,
        /// since its Control is read here.
        /// </summary>
        internal SMain3D(out Secured<COPBQO, Value_COPBQO> current_, out Secured<COPBQO, Value_COPBQO> default_, out Secured<Usability, Value_Usability> usability_, SMain3D cousin_)
            : base(cousin_, out usability_)
        {
            Control = new SMain3D_Control(out current_, out default_, cousin_.Control);
            Writeables = new IWriteable[] { Control };
        }

        /// <summary>
        /// Has no out parameters: the copy's values are reachable only through the control built
        /// from old_.Control.
        /// </summary>
        internal SMain3D(SMain3D old_) : base(old_)
        {
            Control = new SMain3D_Control(old_.Control);
            Writeables = new IWriteable[] { Control };
        }
    }

    /// <summary>
    /// Anti-aliasing: the application/override choice, the sample count, the MultiVPU state and
    /// the driver's sample and mapping sets.
    /// </summary>
    [Serializable]
    public sealed class SAA : Feature
    {
        public SAA_Control Control;
        public SAA_Samples Samples;
        public SAA_MVPU MultiVPU;
        public SAA_Set AASet;
        public SAA_Mapping MappingSet;

        /// <summary>
        /// Control and Samples get both trackers and become the writable parts. AASet, MappingSet
        /// and MultiVPU get only hasUpdated and a single out slot with no default, so they carry a
        /// driver-reported value that is never requested.
        /// </summary>
        internal SAA(out Secured<OAO, Value_OAO> current_, out Secured<OAO, Value_OAO> default_,
                     out Secured<int, Value_int> samplesCurrent_, out Secured<int, Value_int> samplesDefault_,
                     out Secured<AASet, Value_AASet> aaSet_, out Secured<AAMappingSet, Value_AAMappingSet> aaMappingSet_,
                     out Secured<int, Value_int> multiVPU_, out Secured<Usability, Value_Usability> usability_,
                     Tracking hasChanges, Tracking hasUpdated, string name, string nameSamples, string nameMultiVPU, string nameAASet, string nameAAMappingSet)
            : base(name, hasChanges, hasUpdated, out usability_)
        {
            Control = new SAA_Control(out current_, out default_, hasChanges, hasUpdated, name);
            Samples = new SAA_Samples(out samplesCurrent_, out samplesDefault_, hasChanges, hasUpdated, nameSamples);
            AASet = new SAA_Set(out aaSet_, hasUpdated, nameAASet);
            MappingSet = new SAA_Mapping(out aaMappingSet_, hasUpdated, nameAAMappingSet);
            MultiVPU = new SAA_MVPU(out multiVPU_, hasUpdated, nameMultiVPU);
            // Control stays at index 0 and Samples at index 1. Code that copies only
            // Writeables[0], as RT_Settings.DoPut does for its own features, would carry the OAO
            // choice but not the sample count.
            Writeables = new IWriteable[] { Control, Samples };
            // These three sit apart from Writeables, so code that walks Writeables never sets
            // their values.
            Immutables = new IImmutable[] { AASet, MappingSet, MultiVPU };
        }

        /// <summary>
        /// Same split as the primary constructor, with every control built from the matching
        /// control of cousin_.
        /// </summary>
        internal SAA(out Secured<OAO, Value_OAO> current_, out Secured<OAO, Value_OAO> default_,
                     out Secured<int, Value_int> samplesCurrent_, out Secured<int, Value_int> samplesDefault_,
                     out Secured<AASet, Value_AASet> aaSet_, out Secured<AAMappingSet, Value_AAMappingSet> aaMappingSet_,
                     out Secured<int, Value_int> multiVPU_, out Secured<Usability, Value_Usability> usability_, SAA cousin_)
            : base(cousin_, out usability_)
        {
            Control = new SAA_Control(out current_, out default_, cousin_.Control);
            Samples = new SAA_Samples(out samplesCurrent_, out samplesDefault_, cousin_.Samples);
            AASet = new SAA_Set(out aaSet_, cousin_.AASet);
            MappingSet = new SAA_Mapping(out aaMappingSet_, cousin_.MappingSet);
            MultiVPU = new SAA_MVPU(out multiVPU_, cousin_.MultiVPU);
            Writeables = new IWriteable[] { Control, Samples };
            Immutables = new IImmutable[] { AASet, MappingSet, MultiVPU };
        }

        /// <summary>
        /// Each of the five controls is rebuilt from old_, and the two arrays are rebuilt around
        /// the new objects rather than copied from old_.
        /// </summary>
        internal SAA(SAA old_) : base(old_)
        {
            Control = new SAA_Control(old_.Control);
            Samples = new SAA_Samples(old_.Samples);
            AASet = new SAA_Set(old_.AASet);
            MappingSet = new SAA_Mapping(old_.MappingSet);
            MultiVPU = new SAA_MVPU(old_.MultiVPU);
            Writeables = new IWriteable[] { Control, Samples };
            Immutables = new IImmutable[] { AASet, MappingSet, MultiVPU };
        }
    }

    /// <summary>
    /// Anisotropic filtering sample count. Set lists the counts the driver offers; the runtime
    /// fills the list it was handed (Parse_AF), and a cousin shares it.
    /// </summary>
    [Serializable]
    public sealed class SAF_Samples : Writeable<int, Value_int>
    {
        /// <summary>
        /// Holds the offered sample counts. The primary constructor hands this very instance out
        /// through set, so counts the runtime adds later show up here without a further call.
        /// </summary>
        private readonly List<int> set_;

        /// <summary>
        /// Returns a new array on each read, so a caller cannot change set_ through it. An empty
        /// list gives an empty array.
        /// </summary>
        public int[] Set { get { return set_.ToArray(); } }

        internal SAF_Samples(out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue, out List<int> set, Tracking hasChanges, Tracking hasUpdated, string name)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
            set_ = new List<int>();
            // set and set_ are one object; the caller fills it, and this class only reads it.
            set = set_;
        }

        internal SAF_Samples(out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue, out List<int> set, SAF_Samples cousin_)
            : base(cousin_, out currentValue, out defaultValue)
        {
            // The cousin shares the same list instance, not a copy, so counts added by either
            // owner appear in both. The out parameter hands that shared list on.
            set_ = cousin_.set_;
            set = set_;
        }

        internal SAF_Samples(SAF_Samples old_) : base(old_)
        {
            // Copies the elements into a new list, so the snapshot no longer follows later
            // additions to old_'s list and the copy hands no list out.
            set_ = new List<int>(old_.set_);
        }

        /// <summary>
        /// Any int passes, whether or not it appears in Set.
        /// </summary>
        protected override bool Validate(int Source)
        {
            return true;
        }
    }

    /// <summary>
    /// Anisotropic filtering: the application/performance/quality choice, the sample count and
    /// high-quality AF.
    /// </summary>
    [Serializable]
    public sealed class SAF : Feature
    {
        public SAF_Control Control;
        public SAF_Samples Samples;
        public HQAF_Control hqControl;

        /// <summary>
        /// samplesSet_ is assigned inside the SAF_Samples constructor; it is the list the caller
        /// fills with the counts the driver offers.
        /// </summary>
        internal SAF(out Secured<APQ, Value_APQ> current_, out Secured<APQ, Value_APQ> default_,
                     out Secured<int, Value_int> samplesCurrent_, out Secured<int, Value_int> samplesDefault_,
                     out Secured<DE, Value_DE> hqCurrent_, out Secured<DE, Value_DE> hqDefault_, out List<int> samplesSet_,
                     out Secured<Usability, Value_Usability> usability_, Tracking hasChanges, Tracking hasUpdated, string name, string nameSamples, string nameHQ)
            : base(name, hasChanges, hasUpdated, out usability_)
        {
            Control = new SAF_Control(out current_, out default_, hasChanges, hasUpdated, name);
            Samples = new SAF_Samples(out samplesCurrent_, out samplesDefault_, out samplesSet_, hasChanges, hasUpdated, nameSamples);
            hqControl = new HQAF_Control(out hqCurrent_, out hqDefault_, hasChanges, hasUpdated, nameHQ);
            // All three controls get both trackers, and Control is first. A copier that takes only
            // Writeables[0] would carry the APQ choice but neither the sample count nor the HQ
            // setting.
            Writeables = new IWriteable[] { Control, Samples, hqControl };
        }

        internal SAF(out Secured<APQ, Value_APQ> current_, out Secured<APQ, Value_APQ> default_,
                     out Secured<int, Value_int> samplesCurrent_, out Secured<int, Value_int> samplesDefault_,
                     out Secured<DE, Value_DE> hqCurrent_, out Secured<DE, Value_DE> hqDefault_, out List<int> samplesSet_,
                     out Secured<Usability, Value_Usability> usability_, SAF cousin_)
            : base(cousin_, out usability_)
        {
            Control = new SAF_Control(out current_, out default_, cousin_.Control);
            // Through cousin_.Samples the new feature shares the cousin's list of offered counts,
            // and samplesSet_ returns that same list.
            Samples = new SAF_Samples(out samplesCurrent_, out samplesDefault_, out samplesSet_, cousin_.Samples);
            hqControl = new HQAF_Control(out hqCurrent_, out hqDefault_, cousin_.hqControl);
            Writeables = new IWriteable[] { Control, Samples, hqControl };
        }

        internal SAF(SAF old_) : base(old_)
        {
            Control = new SAF_Control(old_.Control);
            // The copied Samples owns a separate list, copied from old_.Samples at this moment.
            Samples = new SAF_Samples(old_.Samples);
            hqControl = new HQAF_Control(old_.hqControl);
            Writeables = new IWriteable[] { Control, Samples, hqControl };
        }
    }

    /// <summary>
    /// Texture level of detail (mipmap quality).
    /// </summary>
    [Serializable]
    public sealed class STL : Feature
    {
        public STL_Control Control;

        /// <summary>
        /// Same pattern as SMain3D, with an HQPH value; usability comes from the base constructor,
        /// and the current and default slots come from STL_Control.
        /// </summary>
        internal STL(out Secured<HQPH, Value_HQPH> current_, out Secured<HQPH, Value_HQPH> default_, out Secured<Usability, Value_Usability> usability_, Tracking hasChanges, Tracking hasUpdated, string name)
            : base(name, hasChanges, hasUpdated, out usability_)
        {
            Control = new STL_Control(out current_, out default_, hasChanges, hasUpdated, name);
            Writeables = new IWriteable[] { Control };
        }

        /// <summary>
        /// Name and trackers follow cousin_ through the base and cousin_.Control.
        /// </summary>
        internal STL(out Secured<HQPH, Value_HQPH> current_, out Secured<HQPH, Value_HQPH> default_, out Secured<Usability, Value_Usability> usability_, STL cousin_)
            : base(cousin_, out usability_)
        {
            Control = new STL_Control(out current_, out default_, cousin_.Control);
            Writeables = new IWriteable[] { Control };
        }

        internal STL(STL old_) : base(old_)
        {
            Control = new STL_Control(old_.Control);
            Writeables = new IWriteable[] { Control };
        }
    }

    /// <summary>
    /// Wait for vertical refresh (OpenGL).
    /// </summary>
    [Serializable]
    public sealed class SVS : Feature
    {
        public SVS_Control Control;

        /// <summary>
        /// Same single-control pattern, with an OPQO value.
        /// </summary>
        internal SVS(out Secured<OPQO, Value_OPQO> current_, out Secured<OPQO, Value_OPQO> default_, out Secured<Usability, Value_Usability> usability_, Tracking hasChanges, Tracking hasUpdated, string name)
            : base(name, hasChanges, hasUpdated, out usability_)
        {
            Control = new SVS_Control(out current_, out default_, hasChanges, hasUpdated, name);
            Writeables = new IWriteable[] { Control };
        }

        internal SVS(out Secured<OPQO, Value_OPQO> current_, out Secured<OPQO, Value_OPQO> default_, out Secured<Usability, Value_Usability> usability_, SVS cousin_)
            : base(cousin_, out usability_)
        {
            Control = new SVS_Control(out current_, out default_, cousin_.Control);
            Writeables = new IWriteable[] { Control };
        }

        internal SVS(SVS old_) : base(old_)
        {
            Control = new SVS_Control(old_.Control);
            Writeables = new IWriteable[] { Control };
        }
    }

    /// <summary>
    /// Triple buffering (OpenGL).
    /// </summary>
    [Serializable]
    public sealed class STB : Feature
    {
        public STB_Control Control;

        /// <summary>
        /// Same single-control pattern, with a DE value, the type HQAF_Control in SAF also uses.
        /// </summary>
        internal STB(out Secured<DE, Value_DE> current_, out Secured<DE, Value_DE> default_, out Secured<Usability, Value_Usability> usability_, Tracking hasChanges, Tracking hasUpdated, string name)
            : base(name, hasChanges, hasUpdated, out usability_)
        {
            Control = new STB_Control(out current_, out default_, hasChanges, hasUpdated, name);
            Writeables = new IWriteable[] { Control };
        }

        internal STB(out Secured<DE, Value_DE> current_, out Secured<DE, Value_DE> default_, out Secured<Usability, Value_Usability> usability_, STB cousin_)
            : base(cousin_, out usability_)
        {
            Control = new STB_Control(out current_, out default_, cousin_.Control);
            Writeables = new IWriteable[] { Control };
        }

        internal STB(STB old_) : base(old_)
        {
            Control = new STB_Control(old_.Control);
            Writeables = new IWriteable[] { Control };
        }
    }

    /// <summary>
    /// Temporal anti-aliasing (Direct3D).
    /// </summary>
    [Serializable]
    public sealed class STAA : Feature
    {
        public TAA_Control Control;

        /// <summary>
        /// Same single-control pattern; the control is a TAA_Control over a DEE value.
        /// </summary>
        internal STAA(out Secured<DEE, Value_DEE> current_, out Secured<DEE, Value_DEE> default_, out Secured<Usability, Value_Usability> usability_, Tracking hasChanges, Tracking hasUpdated, string name)
            : base(name, hasChanges, hasUpdated, out usability_)
        {
            Control = new TAA_Control(out current_, out default_, hasChanges, hasUpdated, name);
            Writeables = new IWriteable[] { Control };
        }

        internal STAA(out Secured<DEE, Value_DEE> current_, out Secured<DEE, Value_DEE> default_, out Secured<Usability, Value_Usability> usability_, STAA cousin_)
            : base(cousin_, out usability_)
        {
            Control = new TAA_Control(out current_, out default_, cousin_.Control);
            Writeables = new IWriteable[] { Control };
        }

        internal STAA(STAA old_) : base(old_)
        {
            // As in every copy constructor here, the control is rebuilt from old_ and Writeables
            // is rebuilt around the new control.
            Control = new TAA_Control(old_.Control);
            Writeables = new IWriteable[] { Control };
        }
    }
}
