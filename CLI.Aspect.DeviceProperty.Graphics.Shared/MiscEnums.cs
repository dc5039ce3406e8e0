namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{
	/// <summary>
	/// The state of the Device Property controller
	/// </summary>
	public enum DevicePropertyState
	{
		/// <summary>The device property is Unconnected to a device
		/// </summary>
		Unconnected,
		/// <summary>The device property is Disabled for the control of a device
		/// </summary>
		Disabled,
		/// <summary>The device property is Enabled for the control of a device
		/// </summary>
		Enabled
	}

    /// <summary>
    /// Identify the device type
    /// </summary>
    public enum DeviceTypes
    {
        /// <summary>
        /// Not identified
        /// </summary>
        Device_NotDefined,

        /// <summary>
        /// CV display device
        /// </summary>
        Device_CV,

        /// <summary>
        /// DFP (Digital Flat Panel) display device
        /// </summary>
        Device_DFP,

    }
	
	/// <summary>
	/// The polarity of a signal or value
	/// </summary>
	public enum POLARITY
	{
		/// <summary>The signal is positive in polarity
		/// </summary>
		POSITIVE,
		/// <summary>The signal is negative in polarity
		/// </summary>
		NEGATIVE
	};

	/// <summary>
	/// All of the possible settings of a Image_Scale
	/// </summary>
    public enum IMAGESCALING
    {
		/// <summary>
		/// The numbers are explicit, so the member order can change without changing stored values.
		/// </summary>
		ScaleFullPanelSize = 0,
		UseCenterTiming = 1,
		ScaleMaintainAspectRatio = 2
	};

    /// <summary>
    /// All of the possible setting for Colour Temperture (0 = EDID, 1 = User)
    /// </summary>
    public enum ColourTemperature
    {
        /// <summary>
        /// EDID
        /// </summary>
        EDID,

        /// <summary>
        /// User
        /// </summary>
        User
    };
}
