namespace VELVIVEX.CLI.Aspect.IntegratedUMAFrameBuffer.Graphics.Shared
{
	/// <summary>
    /// Control for UMA Feature - SERIALIZABLE
	/// </summary>
    [System.Serializable]
	public sealed class UMA_Control : VELVIVEX.CLI.Foundation.Writeable<int, VELVIVEX.CLI.Foundation.Value_int>
	{
		/// <summary>
		/// Constructs a rehydrated control with Aspect's initial values that support software.
		/// </summary>
		internal UMA_Control(string name, Foundation.Tracking hasChanges, Foundation.Tracking hasUpdated, out Foundation.Secured<int, VELVIVEX.CLI.Foundation.Value_int> currentValue, out Foundation.Secured<int, VELVIVEX.CLI.Foundation.Value_int> defaultValue)
            : base(name, hasChanges, hasUpdated, ref currentValue, ref defaultValue)
		{
		}

		/// <summary>
		/// Construct from another control, Used for serialization only.
		/// </summary>
		internal UMA_Control(VELVIVEX.CLI.Aspect.IntegratedUMAFrameBuffer.Graphics.Shared.UMA_Control cousin, out Foundation.Secured<int, VELVIVEX.CLI.Foundation.Value_int> currentValue, out Foundation.Secured<int, VELVIVEX.CLI.Foundation.Value_int> defaultValue)
            : base(cousin, ref currentValue, ref defaultValue)
		{
		}

		/// <summary>
		/// Copy constructor, uses given control as the source.
		/// </summary>
        internal UMA_Control(VELVIVEX.CLI.Aspect.IntegratedUMAFrameBuffer.Graphics.Shared.UMA_Control old)
            : base(old)
        {            
        }

		/// <summary>
		/// Checks for valid control value.
		/// </summary>
		/// <param name="value">Value to validate.</param>
		protected override bool Validate(int value)
		{
			// Validation is delegated to Value_int.TryValidate, so this control accepts exactly
			// the values that Value_int accepts and adds no range of its own.
			return VELVIVEX.CLI.Foundation.Value_int.TryValidate((int)value);
		}
	}

	/// <summary>
	/// UMA Feature - SERIALIZABLE
	/// </summary>
    [System.Serializable]
	public sealed partial class UMA_Feature : VELVIVEX.CLI.Foundation.Feature
	{
		/// <summary>
		/// Constructs a rehydrated feature with Aspect's initial values that support software.
		/// </summary>
		internal UMA_Feature(string name, Foundation.Tracking hasChanges, Foundation.Tracking hasUpdated, out Foundation.Secured<VELVIVEX.CLI.Foundation.Usability, VELVIVEX.CLI.Foundation.Value_Usability> usability, out Foundation.Secured<int, VELVIVEX.CLI.Foundation.Value_int> currentValue, out Foundation.Secured<int, VELVIVEX.CLI.Foundation.Value_int> defaultValue)
            : base(name, hasChanges, hasUpdated, ref usability)
		{
			// The out parameters are passed through to the control, so the caller receives the
			// current and default value holders that the control itself owns.
			this.Control = new VELVIVEX.CLI.Aspect.IntegratedUMAFrameBuffer.Graphics.Shared.UMA_Control(name, hasChanges, hasUpdated, out currentValue, out defaultValue);
			// Writeables holds only this control, so the base class sees a single writable setting
			// for the feature.
			base.Writeables = new VELVIVEX.CLI.Foundation.IWriteable[] { this.Control };
		}

		/// <summary>
		/// Construct from another feature, Used for serialization only.
		/// </summary>
		internal UMA_Feature(VELVIVEX.CLI.Aspect.IntegratedUMAFrameBuffer.Graphics.Shared.UMA_Feature cousin, out Foundation.Secured<VELVIVEX.CLI.Foundation.Usability, Foundation.Value_Usability> usability, out Foundation.Secured<int, VELVIVEX.CLI.Foundation.Value_int> currentValue, out Foundation.Secured<int, VELVIVEX.CLI.Foundation.Value_int> defaultValue)
            : base(cousin, ref usability)
		{
            // The control is rebuilt from the cousin's control and not shared with it, while the
            // out parameters return the new control's value holders.
            this.Control = new VELVIVEX.CLI.Aspect.IntegratedUMAFrameBuffer.Graphics.Shared.UMA_Control(cousin.Control, out currentValue, out defaultValue);
			base.Writeables = new VELVIVEX.CLI.Foundation.IWriteable[] { this.Control };
		}

		/// <summary>
		/// Copy constructor, uses given feature as the source.
		/// </summary>
        internal UMA_Feature(VELVIVEX.CLI.Aspect.IntegratedUMAFrameBuffer.Graphics.Shared.UMA_Feature old)
            : base(old)
		{
            // The copy gets its own control instance, so the new feature does not share its
            // Control object with the old one.
            this.Control = new VELVIVEX.CLI.Aspect.IntegratedUMAFrameBuffer.Graphics.Shared.UMA_Control(old.Control);
			// Writeables must be reassigned after Control is replaced, or it would still point at
			// a control from another instance.
			base.Writeables = new VELVIVEX.CLI.Foundation.IWriteable[] { this.Control };
		}

		/// <summary>
		/// The name of this feature.
		/// </summary>
        static UMA_Feature()
		{
			// MyName is set once per type, and the aspect passes it as the name of the feature it
			// creates.
			MyName = "UMA";
		}
	}
}
