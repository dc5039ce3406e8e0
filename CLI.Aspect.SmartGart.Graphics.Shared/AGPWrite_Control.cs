/*
 * Carries the AGPWrite OffOn setting on the shared Writeable base. Its three constructors pass
 * straight through to the matching base constructors.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.SmartGart.Graphics.Shared
{
	[Serializable]
	public sealed class AGPWrite_Control : Writeable<OffOn, Value_OffOn>
	{
		public AGPWrite_Control(String name, Tracking hasChanges, Tracking hasUpdated, out Secured<OffOn, Value_OffOn> currentValue, out Secured<OffOn, Value_OffOn> defaultValue)
			: base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
		{ }

		public AGPWrite_Control(AGPWrite_Control cousin, out Secured<OffOn, Value_OffOn> currentValue, out Secured<OffOn, Value_OffOn> defaultValue)
			: base(cousin, out currentValue, out defaultValue)
		{ }

		public AGPWrite_Control(AGPWrite_Control old)
			: base(old)
		{ }

		/// <summary>
		/// Uses the Value_OffOn rule, which accepts every OffOn, so any value reaching this check
		/// passes.
		/// </summary>
		protected override Boolean Validate(OffOn value)
		{
			return Value_OffOn.TryValidate(value);
		}
	}
}
