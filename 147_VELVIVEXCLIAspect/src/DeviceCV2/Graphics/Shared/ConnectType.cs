using VELVIVEX.CLI.Foundation;


namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Shared
{
    /// <summary>
    /// Specifies the type of a connector
    /// </summary>
	public enum ConnectType
	{
		/// <summary/>
		CONTYPE_UNKNOWN,
        /// <summary/>
        CONTYPE_VGA,
        /// <summary/>
        CONTYPE_DVI_D,
        /// <summary/>
        CONTYPE_DVI_I,
        /// <summary/>
        CONTYPE_ATICVDONGLE_NA,
        /// <summary/>
        CONTYPE_ATICVDONGLE_JP,
        /// <summary/>
        CONTYPE_ATICVDONGLE_NONI2C,
        /// <summary/>
        CONTYPE_ATICVDONGLE_NONI2C_D,
	}
}
