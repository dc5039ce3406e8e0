using VELVIVEX.CLI.Foundation;


namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Shared
{
    /// <summary>
    /// Japanese formats
    /// </summary>
	public enum JapaneseFormats
	{
		/// <summary/>
		D1,
        /// <summary/>
        D2,
        /// <summary/>
        D3,
        /// <summary/>
        D4,
        /// <summary/>
        D5,
        /// <summary/>
        NotSelected = 6
	}
}
