namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared
{
	using System.Windows.Forms;

	/// <summary>
	/// Collection of colour control components.
	/// </summary>
	internal sealed class ColourCorrectionComponents
	{
		/// <summary>
		/// Range labels shown beside the slider.
		/// </summary>
		internal Label min;
		internal Label max;
		internal Label title;
		internal TextBox textBox;
		internal TrackBar trackBar;
		internal VScrollBar vScrollBar;
		internal Button resetButton;

		/// <summary>Initialises a new instance of the <see cref="ColourCorrectionComponents"/> class.</summary>
		internal ColourCorrectionComponents()
		{
			// All seven fields start null; the caller must assign every one before SetEnabled or
			// SetVisible, which dereference each without a check.
			this.min = null;
			this.max = null;
			this.title = null;
			this.textBox = null;
			this.trackBar = null;
			this.vScrollBar = null;
			this.resetButton = null;
		}

		/// <summary>
		/// Sets the components with input enable value. If false, disables inputs.
		/// </summary>
		/// <param name="enable">input enable value</param>
		internal void SetEnabled(bool enable)
		{
			// Every control in the group gets the same state, including the labels, so the whole
			// setting greys out together.
			this.min.Enabled = enable;
			this.max.Enabled = enable;
			this.title.Enabled = enable;
			this.textBox.Enabled = enable;
			this.trackBar.Enabled = enable;
			this.vScrollBar.Enabled = enable;
			this.resetButton.Enabled = enable;
		}

		/// <summary>
		/// Sets the components with input visible value. If false, makes components invisible.
		/// </summary>
		/// <param name="visible">input visible value</param>
		internal void SetVisible(bool visible)
		{
			// Hiding applies to all seven controls at once, so no part of the group is left
			// showing.
			this.min.Visible = visible;
			this.max.Visible = visible;
			this.title.Visible = visible;
			this.textBox.Visible = visible;
			this.trackBar.Visible = visible;
			this.vScrollBar.Visible = visible;
			this.resetButton.Visible = visible;
		}
	}
}
