/*
 * Defines a serializable integer setting whose three constructors all pass straight to the
 * Writeable base, adding only value validation through Value_int.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    [Serializable]
    public sealed class SPropertySetting_MainSet : Writeable<int, Value_int>
    {
        /// <summary>
        /// The current and default value holders are produced by the base constructor and handed
        /// back through the out parameters, so the caller keeps them after construction.
        /// </summary>
        public SPropertySetting_MainSet(Tracking hasChanges, Tracking hasUpdated,
            out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue,
            string name_) : base(name_, hasChanges, hasUpdated, out currentValue, out defaultValue) { }
        public SPropertySetting_MainSet(out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue,
            SPropertySetting_MainSet cousin) : base(cousin, out currentValue, out defaultValue) { }
        public SPropertySetting_MainSet(SPropertySetting_MainSet old) : base(old) { }

		/// <summary>
		/// Whether a value is accepted rests wholly on Value_int.TryValidate; this class adds no
		/// range of its own.
		/// </summary>
		protected override bool Validate(int value) { return Value_int.TryValidate(value); }
    }
}
