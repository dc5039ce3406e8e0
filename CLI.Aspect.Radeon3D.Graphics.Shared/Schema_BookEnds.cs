/*
 * Defines sealed settings controls, each a Writeable<T, Value_T> that accepts a value exactly when
 * the matching Value_T.TryValidate returns true, plus three Feature types that each wrap one such
 * control. Every type can be built fresh from a name and two Tracking objects, from a cousin of
 * the same type, or as a copy of an old instance. On the first two paths the base Writeable
 * constructor fills the current and default Secured handles. A Feature passes its own out
 * parameters straight into its control, so its caller gets the control's handles along with the
 * Feature's usability handle.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
    /// <summary>
    /// Control over HQPH values. The controls below repeat the same three-constructor shape and
    /// differ only in the value type and its Value_ companion.
    /// </summary>
    [Serializable]
    public sealed class STL_Control : Writeable<HQPH, Value_HQPH>
	{
		/// <summary>
		/// The base constructor assigns both out parameters, which also meets the language rule
		/// that every out parameter is set before a constructor returns.
		/// </summary>
		internal STL_Control(out Secured<HQPH, Value_HQPH> currentValue, out Secured<HQPH, Value_HQPH> defaultValue, Tracking hasChanges, Tracking hasUpdated, string name)
			: base(name, hasChanges, hasUpdated, out currentValue, out defaultValue) { }

		/// <summary>
		/// Builds a control tied to cousin_. What it shares with the cousin is decided in the base
		/// Writeable constructor.
		/// </summary>
		internal STL_Control(out Secured<HQPH, Value_HQPH> currentValue, out Secured<HQPH, Value_HQPH> defaultValue, STL_Control cousin_)
			: base(cousin_, out currentValue, out defaultValue) { }

		/// <summary>
		/// The copy path takes no out parameters, so its caller receives no Secured handles.
		/// </summary>
		internal STL_Control(STL_Control old_) : base(old_) { }

		/// <summary>
		/// This adds no checks of its own. The result is whatever Value_HQPH.TryValidate returns
		/// for the value.
		/// </summary>
		protected override bool Validate(HQPH value)
		{
			return Value_HQPH.TryValidate(value);
		}
	}

    [Serializable]
    public sealed class SVS_Control : Writeable<OPQO, Value_OPQO> {
        internal SVS_Control(out Secured<OPQO, Value_OPQO> currentValue, out Secured<OPQO, Value_OPQO> defaultValue, Tracking hasChanges, Tracking hasUpdated, string name) :
            base(name, hasChanges, hasUpdated, out currentValue, out defaultValue) { }

        internal SVS_Control(out Secured<OPQO, Value_OPQO> currentValue, out Secured<OPQO, Value_OPQO> defaultValue, SVS_Control cousin_) :
            base(cousin_, out currentValue, out defaultValue) { }

        internal SVS_Control(SVS_Control old_) : base(old_) { }

        protected override bool Validate(OPQO value) {
            return Value_OPQO.TryValidate(value);
        }
    }

    [Serializable]
	public sealed class SH3D_Control : Writeable<DE, Value_DE>
	{
		internal SH3D_Control(out Secured<DE, Value_DE> current__, out Secured<DE, Value_DE> defaultValue, Tracking hasChanges, Tracking hasUpdated, string name)
			: base(name, hasChanges, hasUpdated, out current__, out defaultValue) { }

		internal SH3D_Control(out Secured<DE, Value_DE> current__, out Secured<DE, Value_DE> defaultValue, SH3D_Control cousin_)
			: base(cousin_, out current__, out defaultValue) { }

		internal SH3D_Control(SH3D_Control old_) : base(old_) { }

		protected override bool Validate(DE value)
		{
			return Value_DE.TryValidate(value);
		}
	}

	/// <summary>
	/// Feature holding exactly one SH3D_Control over DE values.
	/// </summary>
	[Serializable]
	public sealed class SH3D : Feature
	{
		public SH3D_Control Control;

		/// <summary>
		/// The Feature base gets the fixed name "ForceHigh3DClocks" here, while the name argument
		/// goes only to the control, so the two names can differ. In MLF and
		/// SSurfaceFormatReplacements the same argument goes to both.
		/// </summary>
		internal SH3D(out Secured<DE, Value_DE> current__, out Secured<DE, Value_DE> defaultValue, out Secured<Usability, Value_Usability> usability_, Tracking hasChanges, Tracking hasUpdated, string name)
			: base("ForceHigh3DClocks", hasChanges, hasUpdated, out usability_)
		{
			// This runs after the base constructor and reuses the same two Tracking objects, so
			// the feature and its control share them.
			Control = new SH3D_Control(out current__, out defaultValue, hasChanges, hasUpdated, name);
			// This must come after the Control assignment. The array stores the reference Control
			// holds at this moment, so building it earlier would store null.
			Writeables = new IWriteable[]
			{
				Control
			};
		}

		internal SH3D(out Secured<DE, Value_DE> current__, out Secured<DE, Value_DE> defaultValue, out Secured<Usability, Value_Usability> usability_, SH3D cousin_)
			: base(cousin_, out usability_)
		{
			// cousin_ must be non-null because its Control is read here. The new control is paired
			// with the cousin's control, while the feature itself is paired with cousin_ through
			// the base.
			Control = new SH3D_Control(out current__, out defaultValue, cousin_.Control);
			Writeables = new IWriteable[]
			{
				Control
			};
		}

		internal SH3D(SH3D old_) : base(old_)
		{
			// The copy gets a control copied from old_.Control, so the new Writeables array holds
			// the new control and not the old feature's one.
			Control = new SH3D_Control(old_.Control);
			Writeables = new IWriteable[]
			{
				Control
			};
		}

	}

	[Serializable]
    public sealed class STB_Control : Writeable<DE, Value_DE> {
        internal STB_Control(out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue, Tracking hasChanges, Tracking hasUpdated, string name) :
            base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        { }

        internal STB_Control(out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue, STB_Control cousin_) : 
            base(cousin_, out currentValue, out defaultValue) { }

        internal STB_Control(STB_Control old_) : base(old_) { }

        protected override bool Validate(DE value) {
            return Value_DE.TryValidate(value);
        }
    }

    [Serializable]
    public sealed class TAA_Control : Writeable<DEE, Value_DEE> {
        internal TAA_Control(out Secured<DEE, Value_DEE> currentValue, out Secured<DEE, Value_DEE> defaultValue, Tracking hasChanges, Tracking hasUpdated, string name) :
            base(name, hasChanges, hasUpdated, out currentValue, out defaultValue) { }

        internal TAA_Control(out Secured<DEE, Value_DEE> currentValue, out Secured<DEE, Value_DEE> defaultValue, TAA_Control cousin_) :
            base(cousin_, out currentValue, out defaultValue) { }

        internal TAA_Control(TAA_Control old_) : base(old_) { }

        protected override bool Validate(DEE value) {
            return Value_DEE.TryValidate(value);
        }
    }

	[Serializable]
	public sealed class MLF_Control : Writeable<DE, Value_DE>
	{
		internal MLF_Control(out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue, Tracking hasChanges, Tracking hasUpdated, string name)
			: base(name, hasChanges, hasUpdated, out currentValue, out defaultValue) { }

		internal MLF_Control(out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue, MLF_Control cousin_)
			: base(cousin_, out currentValue, out defaultValue) { }

		internal MLF_Control(MLF_Control old_) : base(old_) { }

		protected override bool Validate(DE value)
		{
			return Value_DE.TryValidate(value);
		}
	}
	/// <summary>
	/// Same layout as SH3D, except that the name argument is passed to both the Feature base and
	/// the control.
	/// </summary>
	[Serializable]
	public sealed class MLF : Feature
	{
		public MLF_Control Control;

		internal MLF(out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue, out Secured<Usability, Value_Usability> usability_, Tracking hasChanges, Tracking hasUpdated, string name)
			: base(name, hasChanges, hasUpdated, out usability_)
		{
			// The out parameters of this constructor are assigned only through this call, which is
			// why it must run on every fresh construction.
			Control = new MLF_Control(out currentValue, out defaultValue, hasChanges, hasUpdated, name);
			Writeables = new IWriteable[]
			{
				Control
			};
		}

		internal MLF(out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue, out Secured<Usability, Value_Usability> usability_, MLF cousin_)
			: base(cousin_, out usability_)
		{
			// Reads cousin_.Control after the base constructor has run, so a null cousin_ fails at
			// the latest here.
			Control = new MLF_Control(out currentValue, out defaultValue, cousin_.Control);
			Writeables = new IWriteable[]
			{
				Control
			};
		}

		internal MLF(MLF old_) : base(old_)
		{
			Control = new MLF_Control(old_.Control);
			Writeables = new IWriteable[]
			{
				Control
			};
		}

	}
	[Serializable]
	public sealed class SurfaceFormatReplacements_Control : Writeable<DE, Value_DE>
	{
		internal SurfaceFormatReplacements_Control(out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue, Tracking hasChanges, Tracking hasUpdated, string name)
			: base(name, hasChanges, hasUpdated, out currentValue, out defaultValue) { }

		internal SurfaceFormatReplacements_Control(out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue, SurfaceFormatReplacements_Control cousin_)
			: base(cousin_, out currentValue, out defaultValue) { }

		internal SurfaceFormatReplacements_Control(SurfaceFormatReplacements_Control old_) : base(old_) { }

		protected override bool Validate(DE value)
		{
			return Value_DE.TryValidate(value);
		}
	}
	/// <summary>
	/// Same single-control layout as MLF, with the name passed to both the base and the control.
	/// </summary>
	[Serializable]
	public sealed class SSurfaceFormatReplacements : Feature
	{
		public SurfaceFormatReplacements_Control Control;

		internal SSurfaceFormatReplacements(out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue, out Secured<Usability, Value_Usability> usability_, Tracking hasChanges, Tracking hasUpdated, string name)
			: base(name, hasChanges, hasUpdated, out usability_)
		{
			Control = new SurfaceFormatReplacements_Control(out currentValue, out defaultValue, hasChanges, hasUpdated, name);
			Writeables = new IWriteable[]
			{
				Control
			};
		}

		internal SSurfaceFormatReplacements(out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue, out Secured<Usability, Value_Usability> usability_, SSurfaceFormatReplacements cousin_)
			: base(cousin_, out usability_)
		{
			Control = new SurfaceFormatReplacements_Control(out currentValue, out defaultValue, cousin_.Control);
			Writeables = new IWriteable[]
			{
				Control
			};
		}

		/// <summary>
		/// old_.Control is read after the base copy, so old_ must be non-null and must already hold
		/// a control.
		/// </summary>
		internal SSurfaceFormatReplacements(SSurfaceFormatReplacements old_) : base(old_)
		{
			Control = new SurfaceFormatReplacements_Control(old_.Control);
			Writeables = new IWriteable[]
			{
				Control
			};
		}

	}
}
