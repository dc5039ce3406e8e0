/*
 * Models which GPU is used on battery (DC) and on mains (AC), plus a read-only GPU status, all
 * typed by the GpuAssignment enum. Value_GpuAssignment wraps the enum. It parses names
 * case-insensitively and accepts a stored value only if it is Discrete or Integrated. The two
 * writeable controls validate through that same rule, while the status control is an Immutable
 * that only takes the update Tracking object. GPUAssignment_Feature builds the two writeable
 * controls into Writeables and the status control into Immutables, passing out handles up to its
 * caller, and sets ProfileControlling_ to 0 in all three constructors.
 */
namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Shared
{
    using System;
    using VELVIVEX.CLI.Foundation;
    using JetBrains.Annotations;

    /// <summary>
    /// Struct wrapper around one GpuAssignment. Its validation, parsing and equality are reused by
    /// the controls below.
    /// </summary>
    [Serializable]
    public struct Value_GpuAssignment : IValue<GpuAssignment>, IEquatable<GpuAssignment>
    {
        /// <summary>
        /// Holds None until a valid value is assigned through the Value setter.
        /// </summary>
        private GpuAssignment Value_;

        public Value_GpuAssignment(GpuAssignment value)
        {
            // A struct constructor must assign every field before it can use the Value property,
            // so Value_ is set to None first. If the argument then fails validation, None stays.
            // For example, new Value_GpuAssignment(GpuAssignment.Both) still holds None.
            Value_ = GpuAssignment.None;
            Value = value;
        }

        public GpuAssignment Value
        {
            get { return Value_; }
            // An invalid value is dropped without an error, so Value keeps its previous content.
            set
            {
                if (TryValidating(value))
                {
                    Value_ = GetClone(value);
                }
            }
        }

        /// <summary>
        /// Compares s against each enum name using invariant culture and ignoring case. For
        /// example, "integrated" yields Integrated and true. All four names parse, including Both
        /// and None, even though the Value setter would ignore those two.
        /// </summary>
        public static bool TryParse([NotNull] string s, out GpuAssignment result)
        {
            // On failure the caller still receives Discrete, so the return value, not result,
            // tells success. A null s matches no name and also ends here with false.
            result = GpuAssignment.Discrete;

            var tempVal = GpuAssignment.Discrete;

            if (string.Equals(GpuAssignment.Integrated.ToString(), s, StringComparison.InvariantCultureIgnoreCase))
            {
                tempVal = GpuAssignment.Integrated;
            }
            else if (string.Equals(GpuAssignment.Discrete.ToString(), s, StringComparison.InvariantCultureIgnoreCase))
            {
                tempVal = GpuAssignment.Discrete;
            }
            else if (string.Equals(GpuAssignment.Both.ToString(), s, StringComparison.InvariantCultureIgnoreCase))
            {
                tempVal = GpuAssignment.Both;
            }
            else if (string.Equals(GpuAssignment.None.ToString(), s, StringComparison.InvariantCultureIgnoreCase))
            {
                tempVal = GpuAssignment.None;
            }
            else
            {
                return false;
            }

            result = tempVal;
            return true;
        }

        /// <summary>
        /// Instance form that calls the static parser, which lets code working through IValue parse
        /// without knowing the concrete type.
        /// </summary>
        public bool TryParsing([NotNull] string s, out GpuAssignment result)
        {
            return TryParse(s, out result);
        }

        /// <summary>
        /// Compares against a raw enum value, so a wrapper holding Integrated equals
        /// GpuAssignment.Integrated.
        /// </summary>
        public bool Equals(GpuAssignment other)
        {
            return Value_ == other;
        }

        public override string ToString()
        {
            return Value_.ToString();
        }

        public override bool Equals(object obj)
        {
            var result = false;

            // Only another Value_GpuAssignment can match. A boxed GpuAssignment gives false here,
            // even though Equals(GpuAssignment) would accept the same value.
            if (obj != null && GetType() == obj.GetType())
            {
                var item = ((Value_GpuAssignment)obj).Value_;
                result = Equals(item);
            }

            return result;
        }

        /// <summary>
        /// Hashes the enum's underlying integer, so two wrappers that compare equal also hash
        /// equal.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)Value_;
        }

        /// <summary>
        /// Only Discrete and Integrated pass; Both and None are rejected. Both writeable controls
        /// use this as their Validate.
        /// </summary>
        public static bool TryValidate(GpuAssignment value)
        {
            return value == GpuAssignment.Discrete || value == GpuAssignment.Integrated;
        }

        public bool TryValidating(GpuAssignment value)
        {
            return TryValidate(value);
        }

        /// <summary>
        /// Returns the value itself, because an enum is a value type and needs no deep copy.
        /// </summary>
        public GpuAssignment GetClone(GpuAssignment value)
        {
            return value;
        }
    }

    /// <summary>
    /// Read-only status that takes only the update Tracking object and has no default handle and no
    /// Validate override.
    /// </summary>
    [Serializable]
    public sealed class GpuStatus_Control : Immutable<GpuAssignment, Value_GpuAssignment>
    {
        public static readonly string MyName = "GpuStatus_Control";

        /// <summary>
        /// The base constructor fills the single current-value handle that the feature passes back
        /// out.
        /// </summary>
        internal GpuStatus_Control(Tracking hasUpdated, out Secured<GpuAssignment, Value_GpuAssignment> currentValue) : base(MyName, hasUpdated, out currentValue)
        {
        }

        internal GpuStatus_Control(GpuStatus_Control cousin, out Secured<GpuAssignment, Value_GpuAssignment> currentValue) : base(cousin, out currentValue)
        {
        }

        internal GpuStatus_Control(GpuStatus_Control old) : base(old)
        {
        }
    }

    /// <summary>
    /// Writeable GPU choice for DC, accepting only values that pass
    /// Value_GpuAssignment.TryValidate.
    /// </summary>
    [Serializable]
    public sealed class GpuAssignment_OnDC_Control : Writeable<GpuAssignment, Value_GpuAssignment>
    {
        public static readonly string MyName = "GpuAssignment_OnDC_Control";

        internal GpuAssignment_OnDC_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<GpuAssignment, Value_GpuAssignment> currentValue, out Secured<GpuAssignment, Value_GpuAssignment> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        internal GpuAssignment_OnDC_Control(GpuAssignment_OnDC_Control cousin, out Secured<GpuAssignment, Value_GpuAssignment> currentValue, out Secured<GpuAssignment, Value_GpuAssignment> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
        }

        internal GpuAssignment_OnDC_Control(GpuAssignment_OnDC_Control old) : base(old)
        {
        }

        protected override bool Validate(GpuAssignment value)
        {
            return Value_GpuAssignment.TryValidate(value);
        }
    }

    /// <summary>
    /// AC counterpart of the DC control, differing only in MyName.
    /// </summary>
    [Serializable]
    public sealed class GpuAssignment_OnAC_Control : Writeable<GpuAssignment, Value_GpuAssignment>
    {
        public static readonly string MyName = "GpuAssignment_OnAC_Control";

        internal GpuAssignment_OnAC_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<GpuAssignment, Value_GpuAssignment> currentValue, out Secured<GpuAssignment, Value_GpuAssignment> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        internal GpuAssignment_OnAC_Control(GpuAssignment_OnAC_Control cousin, out Secured<GpuAssignment, Value_GpuAssignment> currentValue, out Secured<GpuAssignment, Value_GpuAssignment> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
        }

        internal GpuAssignment_OnAC_Control(GpuAssignment_OnAC_Control old) : base(old)
        {
        }

        protected override bool Validate(GpuAssignment value)
        {
            return Value_GpuAssignment.TryValidate(value);
        }
    }

    /// <summary>
    /// Groups both writeable assignments and the status. Unlike the auto-switching feature, it
    /// passes no group name to its base.
    /// </summary>
    [Serializable]
    public sealed class GPUAssignment_Feature : Feature
    {
        public static readonly string MyName = "GPUAssignment";
        public readonly GpuAssignment_OnDC_Control AssignedGPUOnDC;
        public readonly GpuAssignment_OnAC_Control AssignedGPUOnAC;
        public readonly GpuStatus_Control GpuStatus;

        /// <summary>
        /// The base fills usability first, then the DC and AC controls and the status are built.
        /// All five GPU out handles come from their control constructors.
        /// </summary>
        internal GPUAssignment_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<GpuAssignment, Value_GpuAssignment> gpuAssignmentDCCurrentValue,
            out Secured<GpuAssignment, Value_GpuAssignment> gpuAssignmentDCControlDefaultValue, out Secured<GpuAssignment, Value_GpuAssignment> gpuAssignmentACCurrentValue,
            out Secured<GpuAssignment, Value_GpuAssignment> gpuAssignmentACControlDefaultValue, out Secured<GpuAssignment, Value_GpuAssignment> gpuStatusCurrentValue) : base(MyName, hasChanges, hasUpdated,
            out usability)
        {
            AssignedGPUOnDC = new GpuAssignment_OnDC_Control(hasChanges, hasUpdated, out gpuAssignmentDCCurrentValue, out gpuAssignmentDCControlDefaultValue);
            AssignedGPUOnAC = new GpuAssignment_OnAC_Control(hasChanges, hasUpdated, out gpuAssignmentACCurrentValue, out gpuAssignmentACControlDefaultValue);
            // Writeables holds only the DC and AC controls; the status goes into Immutables,
            // keeping the read-only value out of the writeable list.
            Writeables = new IWriteable[] { AssignedGPUOnDC, AssignedGPUOnAC };
            GpuStatus = new GpuStatus_Control(hasUpdated, out gpuStatusCurrentValue);
            Immutables = new IImmutable[] { GpuStatus };
            // Set to 0 here and in the other two constructors, so this feature never carries
            // profile options.
            ProfileControlling_ = 0;
        }

        /// <summary>
        /// Rebuilds each control from the cousin's matching control while returning fresh handles
        /// for all of them.
        /// </summary>
        internal GPUAssignment_Feature(GPUAssignment_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<GpuAssignment, Value_GpuAssignment> gpuAssignmentDCCurrentValue,
            out Secured<GpuAssignment, Value_GpuAssignment> gpuAssignmentDCControlDefaultValue, out Secured<GpuAssignment, Value_GpuAssignment> gpuAssignmentACCurrentValue,
            out Secured<GpuAssignment, Value_GpuAssignment> gpuAssignmentACControlDefaultValue, out Secured<GpuAssignment, Value_GpuAssignment> gpuStatusCurrentValue) : base(cousin, out usability)
        {
            AssignedGPUOnDC = new GpuAssignment_OnDC_Control(cousin.AssignedGPUOnDC, out gpuAssignmentDCCurrentValue, out gpuAssignmentDCControlDefaultValue);
            AssignedGPUOnAC = new GpuAssignment_OnAC_Control(cousin.AssignedGPUOnAC, out gpuAssignmentACCurrentValue, out gpuAssignmentACControlDefaultValue);
            Writeables = new IWriteable[] { AssignedGPUOnDC, AssignedGPUOnAC };
            GpuStatus = new GpuStatus_Control(cousin.GpuStatus, out gpuStatusCurrentValue);
            Immutables = new IImmutable[] { GpuStatus };
            ProfileControlling_ = 0;
        }

        /// <summary>
        /// Copy form: each control is copied from the old feature, and both lists are rebuilt
        /// around the new instances.
        /// </summary>
        internal GPUAssignment_Feature(GPUAssignment_Feature old) : base(old)
        {
            AssignedGPUOnDC = new GpuAssignment_OnDC_Control(old.AssignedGPUOnDC);
            AssignedGPUOnAC = new GpuAssignment_OnAC_Control(old.AssignedGPUOnAC);
            Writeables = new IWriteable[] { AssignedGPUOnDC, AssignedGPUOnAC };
            GpuStatus = new GpuStatus_Control(old.GpuStatus);
            Immutables = new IImmutable[] { GpuStatus };
            ProfileControlling_ = 0;
        }
    }
}
