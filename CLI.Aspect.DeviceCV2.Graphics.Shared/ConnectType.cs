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
        /// <summary>The connection codes the driver reports for a component video output (its dongle), 0 to 7.</summary>
        ct_NONE = 0,
        ct_SVID_ONLY = 1,
        ct_CVID_ONLY = 2,
        ct_COMP_ONLY = 3,
        ct_DVI_WITH_NA = 4,
        ct_DVI_WITH_JP = 5,
        ct_HDMI_WITH_NA = 6,
        ct_HDMI_WITH_JP = 7,
	}
}
