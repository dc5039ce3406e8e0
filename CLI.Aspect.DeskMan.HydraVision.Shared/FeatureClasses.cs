/*
 * Defines eight settings, each as a pair: a Control that holds one bool or int value checked by a
 * shared validator, and a Feature that wraps that single Control. A caller builds a Feature with
 * two Tracking objects. The Feature passes them to its own base along with an out usability slot,
 * then hands the same two objects to the Control it creates, so both report to one pair of
 * Tracking objects. The Control's base returns the current and default value holders through out
 * parameters, and the Feature forwards them to its caller. Copy constructors rebuild a Feature and
 * a new Control from an existing pair.
 */
using System;

using VELVIVEX.CLI.Foundation;


namespace VELVIVEX.CLI.Aspect.DeskMan.HydraVision.Shared
{
	[Serializable]
	public sealed partial class EnableDM_Control : Writeable<bool, Value_bool> 
	{
		/// <summary>
		/// Passes the type's name and both Tracking objects to the Writeable base. The base fills
		/// the current and default value holders that reach the caller through the out parameters.
		/// </summary>
		internal EnableDM_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
			: base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
		{ }

		/// <summary>
		/// Builds a copy of an existing control by delegating entirely to the base copy
		/// constructor; this body sets nothing.
		/// </summary>
		internal EnableDM_Control(EnableDM_Control old)
			: base(old)
		{ }

		/// <summary>
		/// The check is left wholly to Value_bool.TryValidate, so this control accepts exactly the
		/// values that method accepts.
		/// </summary>
		protected override bool Validate(bool value)
		{
			return Value_bool.TryValidate(value);
		}
        
		/// <summary>
		/// Runs once before the first instance of this type is constructed, so MyName is assigned
		/// before the instance constructor passes it to the base.
		/// </summary>
		static EnableDM_Control()
		{
			MyName = "EnableDM_Control";
		}
	}

	[Serializable]
	public sealed partial class EnableDM_Feature : Feature
	{
		/// <summary>
		/// The usability holder comes from the Feature base, and the current and default holders
		/// come from the control built below. All three reach the caller as out parameters.
		/// </summary>
		internal EnableDM_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
			: base(MyName, hasChanges, hasUpdated, out usability)
		{
			// The same hasChanges and hasUpdated objects are passed on, so the feature and its
			// control share one pair of Tracking objects.
			Control = new EnableDM_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);
			// Writeables lists the values this feature owns; here it has exactly one entry, the
			// control.
			Writeables = new IWriteable[] {Control};
		}

		/// <summary>
		/// Copies an existing feature: the base copies the feature-level state, then the body
		/// rebuilds the control.
		/// </summary>
		internal EnableDM_Feature(EnableDM_Feature old)
			: base(old)
		{
			// A new control object is built from the old one, so the copy and the original do not
			// hold the same control instance.
			Control = new EnableDM_Control(old.Control);
			// A new array is built as well, holding the new control rather than old.Control.
			Writeables = new IWriteable[] {Control};
		}

		static EnableDM_Feature()
		{
			// The feature name is the control's name without the "_Control" suffix: "EnableDM"
			// here, "EnableDM_Control" for its control.
			MyName = "EnableDM";
		}
	}
}

namespace VELVIVEX.CLI.Aspect.DeskMan.HydraVision.Shared
{
	[Serializable]
	public sealed partial class SingleWindowMode_Control : Writeable<bool, Value_bool> 
	{
		/// <summary>
		/// Constructed the same way as EnableDM_Control; only the registered name differs.
		/// </summary>
		internal SingleWindowMode_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
			: base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
		{ }

		internal SingleWindowMode_Control(SingleWindowMode_Control old)
			: base(old)
		{ }

		protected override bool Validate(bool value)
		{
			// Any bool is judged by Value_bool.TryValidate; this override adds no rule of its own.
			return Value_bool.TryValidate(value);
		}
        
		static SingleWindowMode_Control()
		{
			MyName = "SingleWindowMode_Control";
		}
	}

	[Serializable]
	public sealed partial class SingleWindowMode_Feature : Feature
	{
		/// <summary>
		/// Out parameters are filled in order: usability by the base, then the current and default
		/// values by the new control.
		/// </summary>
		internal SingleWindowMode_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
			: base(MyName, hasChanges, hasUpdated, out usability)
		{
			Control = new SingleWindowMode_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);
			Writeables = new IWriteable[] {Control};
		}

		internal SingleWindowMode_Feature(SingleWindowMode_Feature old)
			: base(old)
		{
			Control = new SingleWindowMode_Control(old.Control);
			// The array is rebuilt around the new control, so the copy never lists the original
			// feature's control.
			Writeables = new IWriteable[] {Control};
		}

		static SingleWindowMode_Feature()
		{
			MyName = "SingleWindowMode";
		}
	}
}

namespace VELVIVEX.CLI.Aspect.DeskMan.HydraVision.Shared
{
	[Serializable]
	public sealed partial class MaximizeButtonControl_Control : Writeable<int, Value_int> 
	{
		/// <summary>
		/// The value holders are Secured&lt;int, Value_int&gt;, so the Feature that builds this
		/// control must declare matching int out parameters.
		/// </summary>
		internal MaximizeButtonControl_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue)
			: base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
		{ }

		internal MaximizeButtonControl_Control(MaximizeButtonControl_Control old)
			: base(old)
		{ }

		/// <summary>
		/// Int range checks belong to Value_int.TryValidate; this override sets no bound of its
		/// own.
		/// </summary>
		protected override bool Validate(int value)
		{
			return Value_int.TryValidate(value);
		}
        
		/// <summary>
		/// The name is fixed here, before any instance can pass MyName to the base.
		/// </summary>
		static MaximizeButtonControl_Control()
		{
			MyName = "MaximizeButtonControl_Control";
		}
	}

	[Serializable]
	public sealed partial class MaximizeButtonControl_Feature : Feature
	{
		internal MaximizeButtonControl_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue)
			: base(MyName, hasChanges, hasUpdated, out usability)
		{
			// Shares the feature's Tracking objects and passes the control's int value holders
			// straight to the caller.
			Control = new MaximizeButtonControl_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);
			Writeables = new IWriteable[] {Control};
		}

		internal MaximizeButtonControl_Feature(MaximizeButtonControl_Feature old)
			: base(old)
		{
			// The copy gets its own control, built from the old feature's control.
			Control = new MaximizeButtonControl_Control(old.Control);
			Writeables = new IWriteable[] {Control};
		}

		static MaximizeButtonControl_Feature()
		{
			// The feature name already ends in "Control", so the control's registered name is
			// "MaximizeButtonControl_Control".
			MyName = "MaximizeButtonControl";
		}
	}
}

namespace VELVIVEX.CLI.Aspect.DeskMan.HydraVision.Shared
{
	[Serializable]
	public sealed partial class ChildMaxEnabled_Control : Writeable<bool, Value_bool> 
	{
		internal ChildMaxEnabled_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
			: base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
		{ }

		internal ChildMaxEnabled_Control(ChildMaxEnabled_Control old)
			: base(old)
		{ }

		protected override bool Validate(bool value)
		{
			// Same bool check as the other bool controls: Value_bool.TryValidate alone.
			return Value_bool.TryValidate(value);
		}
        
		static ChildMaxEnabled_Control()
		{
			MyName = "ChildMaxEnabled_Control";
		}
	}

	[Serializable]
	public sealed partial class ChildMaxEnabled_Feature : Feature
	{
		internal ChildMaxEnabled_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
			: base(MyName, hasChanges, hasUpdated, out usability)
		{
			// The control must exist before Writeables is set on the next line, because the array
			// captures the Control reference at that moment.
			Control = new ChildMaxEnabled_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);
			Writeables = new IWriteable[] {Control};
		}

		internal ChildMaxEnabled_Feature(ChildMaxEnabled_Feature old)
			: base(old)
		{
			// The old control is copied through its own copy constructor, not reused.
			Control = new ChildMaxEnabled_Control(old.Control);
			Writeables = new IWriteable[] {Control};
		}

		static ChildMaxEnabled_Feature()
		{
			MyName = "ChildMaxEnabled";
		}
	}
}

namespace VELVIVEX.CLI.Aspect.DeskMan.HydraVision.Shared
{
	[Serializable]
	public sealed partial class DialogPositionEnabled_Control : Writeable<bool, Value_bool> 
	{
		/// <summary>
		/// A bool control with the usual pair of Tracking objects and out value holders.
		/// </summary>
		internal DialogPositionEnabled_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
			: base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
		{ }

		internal DialogPositionEnabled_Control(DialogPositionEnabled_Control old)
			: base(old)
		{ }

		protected override bool Validate(bool value)
		{
			return Value_bool.TryValidate(value);
		}
        
		static DialogPositionEnabled_Control()
		{
			MyName = "DialogPositionEnabled_Control";
		}
	}

	[Serializable]
	public sealed partial class DialogPositionEnabled_Feature : Feature
	{
		internal DialogPositionEnabled_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
			: base(MyName, hasChanges, hasUpdated, out usability)
		{
			// The tracking is shared with the feature, so a change to this control reports to the
			// same objects the feature's base received.
			Control = new DialogPositionEnabled_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);
			Writeables = new IWriteable[] {Control};
		}

		internal DialogPositionEnabled_Feature(DialogPositionEnabled_Feature old)
			: base(old)
		{
			Control = new DialogPositionEnabled_Control(old.Control);
			// Writeables again holds exactly one element, the newly copied control.
			Writeables = new IWriteable[] {Control};
		}

		static DialogPositionEnabled_Feature()
		{
			MyName = "DialogPositionEnabled";
		}
	}
}

namespace VELVIVEX.CLI.Aspect.DeskMan.HydraVision.Shared
{
	[Serializable]
	public sealed partial class DialogPositionControl_Control : Writeable<int, Value_int> 
	{
		/// <summary>
		/// Holds an int value; the feature below exposes it through Secured&lt;int, Value_int&gt;
		/// out parameters.
		/// </summary>
		internal DialogPositionControl_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue)
			: base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
		{ }

		internal DialogPositionControl_Control(DialogPositionControl_Control old)
			: base(old)
		{ }

		protected override bool Validate(int value)
		{
			// Acceptance is whatever Value_int.TryValidate returns for the given int.
			return Value_int.TryValidate(value);
		}
        
		static DialogPositionControl_Control()
		{
			MyName = "DialogPositionControl_Control";
		}
	}

	[Serializable]
	public sealed partial class DialogPositionControl_Feature : Feature
	{
		internal DialogPositionControl_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue)
			: base(MyName, hasChanges, hasUpdated, out usability)
		{
			// Builds the control with the shared Tracking objects; its current and default holders
			// leave through the out parameters.
			Control = new DialogPositionControl_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);
			Writeables = new IWriteable[] {Control};
		}

		internal DialogPositionControl_Feature(DialogPositionControl_Feature old)
			: base(old)
		{
			Control = new DialogPositionControl_Control(old.Control);
			Writeables = new IWriteable[] {Control};
		}

		static DialogPositionControl_Feature()
		{
			// The control's name is this string plus "_Control".
			MyName = "DialogPositionControl";
		}
	}
}

namespace VELVIVEX.CLI.Aspect.DeskMan.HydraVision.Shared
{
	[Serializable]
	public sealed partial class DialogMonitorNumber_Control : Writeable<int, Value_int> 
	{
		/// <summary>
		/// An int control; its Validate below also defers to Value_int.
		/// </summary>
		internal DialogMonitorNumber_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue)
			: base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
		{ }

		internal DialogMonitorNumber_Control(DialogMonitorNumber_Control old)
			: base(old)
		{ }

		protected override bool Validate(int value)
		{
			// No monitor-count bound is applied here; any limit lives in Value_int.TryValidate.
			return Value_int.TryValidate(value);
		}
        
		static DialogMonitorNumber_Control()
		{
			MyName = "DialogMonitorNumber_Control";
		}
	}

	[Serializable]
	public sealed partial class DialogMonitorNumber_Feature : Feature
	{
		internal DialogMonitorNumber_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue)
			: base(MyName, hasChanges, hasUpdated, out usability)
		{
			// The feature and its control share the same Tracking objects.
			Control = new DialogMonitorNumber_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);
			Writeables = new IWriteable[] {Control};
		}

		internal DialogMonitorNumber_Feature(DialogMonitorNumber_Feature old)
			: base(old)
		{
			// The copy holds a new control object built from old.Control.
			Control = new DialogMonitorNumber_Control(old.Control);
			Writeables = new IWriteable[] {Control};
		}

		static DialogMonitorNumber_Feature()
		{
			MyName = "DialogMonitorNumber";
		}
	}
}

namespace VELVIVEX.CLI.Aspect.DeskMan.HydraVision.Shared
{
	[Serializable]
	public sealed partial class PreserveAPS_Control : Writeable<bool, Value_bool> 
	{
		/// <summary>
		/// A bool control built the same way as EnableDM_Control.
		/// </summary>
		internal PreserveAPS_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
			: base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
		{ }

		internal PreserveAPS_Control(PreserveAPS_Control old)
			: base(old)
		{ }

		protected override bool Validate(bool value)
		{
			// Validation defers entirely to Value_bool.TryValidate.
			return Value_bool.TryValidate(value);
		}
        
		static PreserveAPS_Control()
		{
			MyName = "PreserveAPS_Control";
		}
	}

	[Serializable]
	public sealed partial class PreserveAPS_Feature : Feature
	{
		internal PreserveAPS_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
			: base(MyName, hasChanges, hasUpdated, out usability)
		{
			// The bool current and default holders from the control reach the caller unchanged.
			Control = new PreserveAPS_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);
			Writeables = new IWriteable[] {Control};
		}

		internal PreserveAPS_Feature(PreserveAPS_Feature old)
			: base(old)
		{
			Control = new PreserveAPS_Control(old.Control);
			// The array is rebuilt around the copied control.
			Writeables = new IWriteable[] {Control};
		}

		static PreserveAPS_Feature()
		{
			// Unlike the other features, this name is not the control name minus "_Control": it is
			// "PreserveAPSFeature", with no underscore. Any lookup by name must use this exact
			// string.
			MyName = "PreserveAPSFeature";
		}
	}
}
