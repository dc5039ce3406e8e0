using System;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.VideoOverlay.Graphics.Shared
{
    #region SPropertySetting_Brightness Class
    /// <summary>
    /// Base Brightness setting class
    /// </summary>
    [Serializable]
    public abstract class SPropertySetting_Brightness : SPropertySetting_Int
    {
        /// <summary>
        /// These bounds are used both for Validate and as the span in the SOverlay* conversions.
        /// Changing them changes every mapped value.
        /// </summary>
        public int min;
        public int max;

        protected SPropertySetting_Brightness(SProperty_Int R, String Name)
            : base(R, Name)
        {
        }

        /// <summary>
        /// Both bounds are inclusive. min and max are public fields that the constructor never
        /// sets, so until a caller assigns them, only 0 passes.
        /// </summary>
        protected override bool Validate(int Source)
        {
            bool isInRange = false;
            if ((Source >= min) && (Source <= max))
            {
                isInRange = true;
            }
            return isInRange;
        }
    }
    #endregion

    #region SBrightness_Control
    /// <summary>
	/// This class is a wrapper of the egis module.
	/// class name differs, but underneath its using the same
	/// driver information and class and property object.
	/// 
	/// We wrap it up like this to reduce confusion when coding/understanding code.
	/// </summary>
    [Serializable]
    public sealed class SBrightness_Control : VELVIVEX.CLI.Aspect.VideoOverlay.Graphics.Shared.SPropertySetting_Brightness
    {
        #region constructor
        public SBrightness_Control(SProperty_Int R, String name)
            : base(R, name)
        {
        }
        #endregion
    }
    #endregion

    #region SOverlayBrightness Class
    /// <summary>
    /// Pairs a hardware-range control with a GUI-range control for one picture setting and converts
    /// linearly between them. The hw side holds what the driver uses, and the db side holds what
    /// the user interface shows.
    /// </summary>
    [Serializable]
    public sealed class SOverlayBrightness
    {
        public SBrightness_Control hwBrightness;
        public SBrightness_Control dbBrightness;
        public bool brightnessAdjustable;

        public SOverlayBrightness(string name, SProperty_Int brightnessHW_C,SProperty_Int brightnessDB_C)
        {
            // The control names are the feature name plus a suffix. Built from SOverlayFeature,
            // this gives "OverlayBrightness_HW" and "OverlayBrightness_DB", so the prefix must
            // stay unique per feature.
            hwBrightness = new SBrightness_Control(brightnessHW_C, name + "Brightness_HW");
            dbBrightness = new SBrightness_Control(brightnessDB_C, name + "Brightness_DB");
        }

        public int Current
        {
            //this is called from SAspect_VideoOverlay.Cache in order to update
            //the dbBrightness prop with the current hw Brightness setting.
            get
            {
                // Maps the hardware value onto the GUI range by the ratio of the two spans. With
                // GUI 0..100 and hardware 0..255, a hardware value of 128 gives 100/255 * 128 =
                // 50.2, cut to 50. Both spans are expected to be non-zero, so max must be set
                // above min on both controls before this runs.
                int dbrange = this.dbBrightness.max - this.dbBrightness.min;
                int hwrange = this.hwBrightness.max - this.hwBrightness.min;
                float gscale = (dbrange / (float)hwrange);
                gscale *= this.hwBrightness.C - this.hwBrightness.min;
                // The (int) cast truncates toward zero rather than rounding, so 50.9 also becomes
                // 50. Reading Current is not side-effect free, because it also overwrites
                // dbBrightness.C.
                this.dbBrightness.C = (int)gscale + dbBrightness.min ;
                return this.dbBrightness.C;

            }
            // this is used by SAction_VideoOverlay.DisableOverlay.ION to set the hw value to its lowest
            // possible setting without affecting the GUI setting of the same.
            set
            {
                int dbrange = this.dbBrightness.max - this.dbBrightness.min;
                int hwrange = this.hwBrightness.max - this.hwBrightness.min;
                float gscale = (hwrange / (float)dbrange);
                // The GUI value is stored first because the hardware value below is computed from
                // dbBrightness.C, not from value directly.
                dbBrightness.C = value;        
                gscale *= this.dbBrightness.C - this.dbBrightness.min;
                // The reverse of the getter does not always round-trip. GUI 50 gives 255/100 * 50
                // = 127.5, which is cut to 127, and reading Current back then yields 49.
                hwBrightness.C = (int)gscale + hwBrightness.min;
            }

        }
        public int Default {
            //this is called to get the factory default for the GUI.
            get
            {
                int dbrange = dbBrightness.max - dbBrightness.min;
                int hwrange = hwBrightness.max - hwBrightness.min;
                float gscale = (dbrange / (float)hwrange);
                gscale *= this.hwBrightness.D - this.hwBrightness.min;
                // Default is taken from the hardware default D and written into the GUI default D
                // on every read, so the GUI default always follows the hardware side.
                this.dbBrightness.D = (int)gscale + dbBrightness.min;
                return this.dbBrightness.D;

            }
            set {
                // The factory default is read-only from here. Assigning it only logs an error, and
                // no control value changes.
                Services.LogError("Modify factory default brightness setting.");
            }
        }


        /// <summary>
        /// This is the same mapping as the Current getter, but it is pure. It touches neither
        /// control, so it can preview a hardware value without changing any state.
        /// </summary>
        public int ConvertToGUI(int Value)
        {
            int dbrange = this.dbBrightness.max - this.dbBrightness.min;
            int hwrange = this.hwBrightness.max - this.hwBrightness.min;
            float gscale = (dbrange / (float)hwrange);
            gscale *= Value - hwBrightness.min;
            return (int)gscale + dbBrightness.min;
        }

        /// <summary>
        /// This is the inverse of ConvertToGUI and has the same truncation. It is not an exact
        /// inverse for spans that do not divide evenly.
        /// </summary>
        public int ConvertToHardware(int Value)
        {
            int dbrange = this.dbBrightness.max - this.dbBrightness.min;
            int hwrange = this.hwBrightness.max - this.hwBrightness.min;
            float gscale = (hwrange / (float)dbrange);
            gscale *= Value - dbBrightness.min;
            return (int)gscale + hwBrightness.min;
        }
    }
    #endregion

     #region SPropertySetting_Gamma Class
    /// <summary>
    /// Base Gamma setting class
    /// </summary>
    [Serializable]
    public abstract class SPropertySetting_Gamma : SPropertySetting_Int
    {
        public int min;
        public int max;

        protected SPropertySetting_Gamma(SProperty_Int R, String Name)
            : base(R, Name)
        {
        }


        /// <summary>
        /// This is an inclusive range check on the public min and max. While both are left at 0,
        /// only 0 is accepted.
        /// </summary>
        protected override bool Validate(int Source)
        {
            bool isInRange = false;
            if ((Source >= min) && (Source <= max))
            {
                isInRange = true;
            }
            return isInRange;
        }
    }
    #endregion

    #region SGamma_Control
    /// <summary>
	/// This class is a wrapper of the egis module.
	/// class name differs, but underneath its using the same
	/// driver information and class and property object.
	/// 
	/// We wrap it up like this to reduce confusion when coding/understanding code.
	/// </summary>
    [Serializable]
    public sealed class SGamma_Control : VELVIVEX.CLI.Aspect.VideoOverlay.Graphics.Shared.SPropertySetting_Gamma
    {
        #region constructor
        public SGamma_Control(SProperty_Int R, String name)
            : base(R, name)
        {
        }
        #endregion
    }
    #endregion

    #region SOverlayGamma Class
    /// <summary>
    /// This follows the same hardware/GUI pairing as brightness, with a 0.05 rounding nudge on the
    /// GUI-to-hardware direction.
    /// </summary>
    [Serializable]
    public sealed class SOverlayGamma
    {
        public SGamma_Control hwGamma;
        public SGamma_Control dbGamma;
        public bool gammaAdjustable; 
        /// this array will be used in SAction_VideoOverlay.DisableOverlay.Generic. 
        /// the actual values may prove to be driver specific. however, this array
        /// will be made to fit eah type of driver.
        /// this array should have values similar to these :
        /// if ION, no gamma support.
        /// if non SSI, .90, 1.3, 1.5, 1.78, 2.22, 2.75, 3.0, 3.5
        /// if SSI, .90, 1.3, 1.5, 1.78, 2.2, 2.5, 3.0, 3.5
        /// note : none of these will be used. zero is neutral.
        /// 
        /// SSI = SMALL SILICON INGRATION
		//  In Windows DM driver, gamma is user interface,
        //		range from 85 ~ 250, step 10 (0.85 to 2.5).
        //		The mapping table is as the following:
        //	
        //		85 = 0.85
        //		95 = 1.0
        //		105 = 1.1
        //		115 = 1.2
        //		125 = 1.45
        //		135 = 1.7
        //		145 = 2.2
        //		155 = 2.5
        public float[] GUIValue = new float[8] {0.85f,  1f, 1.1f, 1.2f, 1.45f, 1.7f, 2.2f, 2.5f };

        public SOverlayGamma(string name, SProperty_Int gammaHW_C, SProperty_Int gammaDB_C)
        {
            hwGamma = new SGamma_Control(gammaHW_C, name + "Gamma_HW");
            dbGamma = new SGamma_Control(gammaDB_C, name + "Gamma_DB");
        }

        public int Current
        {
            get
            {
                int dbrange = this.dbGamma.max - this.dbGamma.min;
                int hwrange = this.hwGamma.max - this.hwGamma.min;
                float gscale = (dbrange / (float)hwrange);
                // The GUI direction has no 0.05 nudge, so hardware to GUI truncates plainly.
                gscale *= this.hwGamma.C - this.hwGamma.min;
                this.dbGamma.C = (int)gscale + dbGamma.min;
                return this.dbGamma.C;

            }
            set
            {
                int dbrange = this.dbGamma.max - this.dbGamma.min;
                int hwrange = this.hwGamma.max - this.hwGamma.min;
                float gscale = (hwrange / (float)dbrange);
                dbGamma.C = value;
                // Unlike the other settings, gamma adds 0.05 before truncating. A product such as
                // 29.9999 from float error still lands on 30 instead of 29. For example, hardware
                // 85..155 with GUI 0..7 gives a scale of 10, so GUI 3 maps to 30.05, cut to 30,
                // which becomes hardware 115.
                gscale = gscale * (dbGamma.C - dbGamma.min)+.05f;
                hwGamma.C = (int)gscale + hwGamma.min;
            }

        }
        public int Default
        {
            get
            {
                int dbrange = dbGamma.max - dbGamma.min;
                int hwrange = hwGamma.max - hwGamma.min;
                float gscale = (dbrange / (float)hwrange);
                gscale *= this.hwGamma.D - this.hwGamma.min;
                this.dbGamma.D = (int)gscale + dbGamma.min;
                return this.dbGamma.D;

            }
            set
            {
                Services.LogError("Modify factory default gamma setting.");
            }
        }


        public int ConvertToGUI(int Value)
        {
            int dbrange = this.dbGamma.max - this.dbGamma.min;
            int hwrange = this.hwGamma.max - this.hwGamma.min;
            float gscale = (dbrange / (float)hwrange);
            gscale *= Value - hwGamma.min;
            return (int)gscale + dbGamma.min;
        }

        public int ConvertToHardware(int Value)
        {
            int dbrange = this.dbGamma.max - this.dbGamma.min;
            int hwrange = this.hwGamma.max - this.hwGamma.min;
            //apparently in the driver there is a lookup table for the gamma conversion.
            //to complicate this farther even though the lookup table values are the same.
            //they are not at associated hi/low ranges.
            float gscale = (hwrange / (float)dbrange);
            // This keeps the same 0.05 nudge as the Current setter, so a conversion and a direct
            // assignment give the same hardware value.
            gscale = gscale * (Value - dbGamma.min) + .05f;
            return (int)gscale + hwGamma.min;
        }
    }
    #endregion

    #region SPropertySetting_Contrast Class
    /// <summary>
    /// Base Contrast setting class
    /// </summary>
    [Serializable]
    public abstract class SPropertySetting_Contrast : SPropertySetting_Int
    {
        public int min;
        public int max;

        protected SPropertySetting_Contrast(SProperty_Int R, String Name)
            : base(R, Name)
        {
        }


        /// <summary>
        /// This is an inclusive range check on the public min and max. While both are left at 0,
        /// only 0 is accepted.
        /// </summary>
        protected override bool Validate(int Source)
        {
            bool isInRange = false;
            if ((Source >= min) && (Source <= max))
            {
                isInRange = true;
            }
            return isInRange;
        }
    }
    #endregion

    #region SContrast_Control
    /// <summary>
	/// This class is a wrapper of the egis module.
	/// class name differs, but underneath its using the same
	/// driver information and class and property object.
	/// 
	/// We wrap it up like this to reduce confusion when coding/understanding code.
	/// </summary>
    [Serializable]
    public sealed class SContrast_Control : VELVIVEX.CLI.Aspect.VideoOverlay.Graphics.Shared.SPropertySetting_Contrast
    {
        #region constructor
        public SContrast_Control(SProperty_Int R, String name)
            : base(R, name)
        {
        }
        #endregion
    }
    #endregion

    #region SOverlayContrast Class
    /// <summary>
    /// This follows the same hardware/GUI pairing and linear mapping as brightness, including the
    /// side effects of reading Current and Default.
    /// </summary>
    [Serializable]
    public sealed class SOverlayContrast
    {
        public SContrast_Control hwContrast;
        public SContrast_Control dbContrast;
        public bool contrastAdjustable;

        public SOverlayContrast(string name, SProperty_Int contrastHW_C, SProperty_Int contrastDB_C)
        {
            hwContrast = new SContrast_Control(contrastHW_C,name + "Contrast_HW");
            dbContrast = new SContrast_Control(contrastDB_C,name + "Contrast_DB");
        }

        public int Current
        {
            get
            {
                int dbrange = this.dbContrast.max - this.dbContrast.min;
                int hwrange = this.hwContrast.max - this.hwContrast.min;
                float gscale = (dbrange / (float)hwrange);
                gscale *= this.hwContrast.C - this.hwContrast.min;
                // Reading Current overwrites dbContrast.C with the mapped hardware value.
                this.dbContrast.C = (int)gscale + dbContrast.min;
                return this.dbContrast.C;

            }
            set
            {
                int dbrange = this.dbContrast.max - this.dbContrast.min;
                int hwrange = this.hwContrast.max - this.hwContrast.min;
                float gscale = (hwrange / (float)dbrange);
                // Assigned before the mapping because the next line reads dbContrast.C.
                dbContrast.C = value;        
                gscale *= this.dbContrast.C - this.dbContrast.min;
                hwContrast.C = (int)gscale + hwContrast.min;
            }

        }
        public int Default {
            get
            {
                int dbrange = dbContrast.max - dbContrast.min;
                int hwrange = hwContrast.max - hwContrast.min;
                float gscale = (dbrange / (float)hwrange);
                gscale *= this.hwContrast.D - this.hwContrast.min;
                this.dbContrast.D = (int)gscale + dbContrast.min;
                return this.dbContrast.D;

            }
            set {
                Services.LogError("Modify factory default contrast setting.");
            }
        }


        public int ConvertToGUI(int Value)
        {
            int dbrange = this.dbContrast.max - this.dbContrast.min;
            int hwrange = this.hwContrast.max - this.hwContrast.min;
            float gscale = (dbrange / (float)hwrange);
            gscale *= Value - hwContrast.min;
            return (int)gscale + dbContrast.min;
        }

        public int ConvertToHardware(int Value)
        {
            int dbrange = this.dbContrast.max - this.dbContrast.min;
            int hwrange = this.hwContrast.max - this.hwContrast.min;
            float gscale = (hwrange / (float)dbrange);
            gscale *= Value - dbContrast.min;
            return (int)gscale + hwContrast.min;
        }
    }
    #endregion

    #region SPropertySetting_Saturation Class
    /// <summary>
    /// Base Saturation setting class
    /// </summary>
    [Serializable]
    public abstract class SPropertySetting_Saturation : SPropertySetting_Int
    {
        public int min;
        public int max;

        protected SPropertySetting_Saturation(SProperty_Int R, String Name)
            : base(R, Name)
        {
        }


        /// <summary>
        /// This is an inclusive range check on the public min and max. While both are left at 0,
        /// only 0 is accepted.
        /// </summary>
        protected override bool Validate(int Source)
        {
            bool isInRange = false;
            if ((Source >= min) && (Source <= max))
            {
                isInRange = true;
            }
            return isInRange; 
        }
    }
    #endregion

    #region SSaturation_Control
    /// <summary>
	/// This class is a wrapper of the egis module.
	/// class name differs, but underneath its using the same
	/// driver information and class and property object.
	/// 
	/// We wrap it up like this to reduce confusion when coding/understanding code.
	/// </summary>
    [Serializable]
    public sealed class SSaturation_Control : VELVIVEX.CLI.Aspect.VideoOverlay.Graphics.Shared.SPropertySetting_Saturation
    {
        #region constructor
        public SSaturation_Control(SProperty_Int R, String name)
            : base(R, name)
        {
        }
        #endregion
    }
    #endregion
    #region SOverlaySaturation Class
    /// <summary>
    /// This follows the same hardware/GUI pairing and linear mapping as brightness.
    /// </summary>
    [Serializable]
    public sealed class SOverlaySaturation
    {
        public SSaturation_Control hwSaturation;
        public SSaturation_Control dbSaturation;
        public bool saturationAdjustable;

        public SOverlaySaturation(string name, SProperty_Int saturationHW_C, SProperty_Int saturationDB_C)
        {
            hwSaturation = new SSaturation_Control(saturationHW_C,name + "Saturation_HW");
            dbSaturation = new SSaturation_Control(saturationDB_C,name + "Saturation_DB");
        }

        public int Current
        {
            get
            {
                int dbrange = this.dbSaturation.max - this.dbSaturation.min;
                int hwrange = this.hwSaturation.max - this.hwSaturation.min;
                float gscale = (dbrange / (float)hwrange);
                gscale *= this.hwSaturation.C - this.hwSaturation.min;
                // Reading Current overwrites dbSaturation.C with the mapped hardware value.
                this.dbSaturation.C = (int)gscale + dbSaturation.min;
                return this.dbSaturation.C;

            }
            set
            {
                int dbrange = this.dbSaturation.max - this.dbSaturation.min;
                int hwrange = this.hwSaturation.max - this.hwSaturation.min;
                float gscale = (hwrange / (float)dbrange);
                dbSaturation.C = value;
                gscale *= this.dbSaturation.C - this.dbSaturation.min;
                hwSaturation.C = (int)gscale + hwSaturation.min;
            }

        }
        public int Default
        {
            get
            {
                int dbrange = dbSaturation.max - dbSaturation.min;
                int hwrange = hwSaturation.max - hwSaturation.min;
                float gscale = (dbrange / (float)hwrange);
                gscale *= this.hwSaturation.D - this.hwSaturation.min;
                this.dbSaturation.D = (int)gscale + dbSaturation.min;
                return this.dbSaturation.D;

            }
            set
            {
                Services.LogError("Modify factory default saturation setting.");
            }
        }


        public int ConvertToGUI(int Value)
        {
            int dbrange = this.dbSaturation.max - this.dbSaturation.min;
            int hwrange = this.hwSaturation.max - this.hwSaturation.min;
            float gscale = (dbrange / (float)hwrange);
            gscale *= Value - hwSaturation.min;
            return (int)gscale + dbSaturation.min;
        }

        public int ConvertToHardware(int Value)
        {
            int dbrange = this.dbSaturation.max - this.dbSaturation.min;
            int hwrange = this.hwSaturation.max - this.hwSaturation.min;
            float gscale = (hwrange / (float)dbrange);
            gscale *= Value - dbSaturation.min;
            return (int)gscale + hwSaturation.min;
        }
    }
    #endregion

    #region SPropertySetting_Hue Class
    /// <summary>
    /// Base Hue setting class
    /// </summary>
    [Serializable]
    public abstract class SPropertySetting_Hue : SPropertySetting_Int
    {
        public int min;
        public int max;

        protected SPropertySetting_Hue(SProperty_Int R, String Name)
            : base(R, Name)
        {
        }


        /// <summary>
        /// This is an inclusive range check on the public min and max. While both are left at 0,
        /// only 0 is accepted.
        /// </summary>
        protected override bool Validate(int Source)
        {
            bool isInRange = false;
            if ((Source >= min) && (Source <= max))
            {
                isInRange = true;
            }
            return isInRange; 
        }
    }
    #endregion

    #region SHue_Control
    /// <summary>
	/// This class is a wrapper of the egis module.
	/// class name differs, but underneath its using the same
	/// driver information and class and property object.
	/// 
	/// We wrap it up like this to reduce confusion when coding/understanding code.
	/// </summary>
    [Serializable]
    public sealed class SHue_Control : VELVIVEX.CLI.Aspect.VideoOverlay.Graphics.Shared.SPropertySetting_Hue
    {
        #region constructor
        public SHue_Control(SProperty_Int R, String name)
            : base(R, name)
        {
        }
        #endregion
    }
    #endregion

    #region SOverlayHue Class
    /// <summary>
    /// This follows the same hardware/GUI pairing and linear mapping as brightness. A range with a
    /// negative min still works, because the offset from min is scaled. Truncation of a negative
    /// product moves toward zero, though.
    /// </summary>
    [Serializable]
    public sealed class SOverlayHue
    {
        public SHue_Control hwHue;
        public SHue_Control dbHue;
        public bool hueAdjustable;

        public SOverlayHue(string name, SProperty_Int hueHW_C, SProperty_Int hueDB_C)
        {
            hwHue = new SHue_Control(hueHW_C,name + "Hue_HW");
            dbHue = new SHue_Control(hueDB_C,name + "Hue_DB");
        }

        public int Current
        {
            get
            {
                int dbrange = this.dbHue.max - this.dbHue.min;
                int hwrange = this.hwHue.max - this.hwHue.min;
                float gscale = (dbrange / (float)hwrange);
                gscale *= this.hwHue.C - this.hwHue.min;
                // Reading Current overwrites dbHue.C with the mapped hardware value.
                this.dbHue.C = (int)gscale + dbHue.min;
                return this.dbHue.C;

            }
            set
            {
                int dbrange = this.dbHue.max - this.dbHue.min;
                int hwrange = this.hwHue.max - this.hwHue.min;
                float gscale = (hwrange / (float)dbrange);
                dbHue.C = value;        
                gscale *= this.dbHue.C - this.dbHue.min;
                hwHue.C = (int)gscale + hwHue.min;
            }

        }
        public int Default {
            get
            {
                int dbrange = dbHue.max - dbHue.min;
                int hwrange = hwHue.max - hwHue.min;
                float gscale = (dbrange / (float)hwrange);
                gscale *= this.hwHue.D - this.hwHue.min;
                this.dbHue.D = (int)gscale + dbHue.min;
                return this.dbHue.D;

            }
            set {
                Services.LogError("Modify factory default Hue setting.");
            }
        }


        public int ConvertToGUI(int Value)
        {
            int dbrange = this.dbHue.max - this.dbHue.min;
            int hwrange = this.hwHue.max - this.hwHue.min;
            float gscale = (dbrange / (float)hwrange);
            gscale *= Value - hwHue.min;
            return (int)gscale + dbHue.min;
        }

        public int ConvertToHardware(int Value)
        {
            int dbrange = this.dbHue.max - this.dbHue.min;
            int hwrange = this.hwHue.max - this.hwHue.min;
            float gscale = (hwrange / (float)dbrange);
            gscale *= Value - dbHue.min;
            return (int)gscale + hwHue.min;
        }
    }
    #endregion

    #region SPropertySetting_DisplayMode Class
    /// <summary>
    /// Base Display Mode class
    /// </summary>
    [Serializable]
    public abstract class SPropertySetting_DisplayMode : SPropertySetting_Int
    {
        protected SPropertySetting_DisplayMode(SProperty_Int R, String Name)
            : base(R, Name)
        {
        }


        /// <summary>
        /// Every value is accepted here. Display mode codes are not range-checked, so callers must
        /// pass one of the SVideoOverlay DisplayMode constants.
        /// </summary>
        protected override bool Validate(int Source)
        {
            return true;
        }
    }
    #endregion

    #region SDisplayMode
    /// <summary>
	/// This class is a wrapper of the egis module.
	/// class name differs, but underneath its using the same
	/// driver information and class and property object.
	/// 
	/// We wrap it up like this to reduce confusion when coding/understanding code.
	/// 
	/// This class and property has no direct interface in the onboarding process.
	/// </summary>
    [Serializable]
    public sealed class SDisplayMode : VELVIVEX.CLI.Aspect.VideoOverlay.Graphics.Shared.SPropertySetting_DisplayMode
    {
        #region constructor
        public SDisplayMode(string name, SProperty_Int R)
            : base(R, name)
        {
        }
        #endregion
    }
    #endregion

    #region SPropertySetting_TheaterSettings Class
    /// <summary>
    /// Base Theater Mode class
    /// </summary>
    [Serializable]
    public abstract class SPropertySetting_TheaterSettings : SPropertySetting_Int
    {
        protected SPropertySetting_TheaterSettings(SProperty_Int R, String Name)
            : base(R, Name)
        {
        }


        /// <summary>
        /// Every value is accepted here. Theater settings are not range-checked, so callers must
        /// pass one of the SVideoOverlay TheaterMode constants.
        /// </summary>
        protected override bool Validate(int Source)
        {
            return true;
        }
    }
    #endregion

    #region STheaterSettings
    /// <summary>
	/// This class is a wrapper of the egis module.
	/// class name differs, but underneath its using the same
	/// driver information and class and property object.
	/// 
	/// We wrap it up like this to reduce confusion when coding/understanding code.
	/// </summary>
    [Serializable]
    public sealed class STheaterSettings : VELVIVEX.CLI.Aspect.VideoOverlay.Graphics.Shared.SPropertySetting_TheaterSettings
    {
        #region constructor
        public STheaterSettings(string name, SProperty_Int R)
            : base(R, name)
        {
        }
        #endregion
    }
    #endregion


    #region SOverlayFeature
    /// <summary>
    /// Scope: public
    /// 
    /// Defines the Overlay Feature of the Egis driver
    /// 
    /// Contains:
    /// 
    ///	Brightness
    ///	Contrast
    ///	Saturation
    ///	Gamma
    ///	Hue
    /// </summary>
    [Serializable]
    public sealed class SOverlayFeature : SFeature
    {
        public SOverlayBrightness brightness;
        public SOverlayGamma gamma;
        public SOverlayContrast contrast;
        public SOverlaySaturation saturation;
        public SOverlayHue hue;
        /// <summary>
        /// This flag is separate from the per-setting Adjustable flags, and nothing here keeps them
        /// in step.
        /// </summary>
        public bool Adjustable;

        public SOverlayFeature(string name,
            SProperty_Int brightnessHW_C,
            SProperty_Int brightnessDB_C,
            SProperty_Int contrastHW_C,
            SProperty_Int contrastDB_C,
            SProperty_Int saturationHW_C,
            SProperty_Int saturationDB_C,
            SProperty_Int gammaHW_C,
            SProperty_Int gammaDB_C,
            SProperty_Int hueHW_C,
            SProperty_Int hueDB_C) :
            base(name)
        {
            brightness = new SOverlayBrightness(name, brightnessHW_C, brightnessDB_C);
            gamma = new SOverlayGamma(name, gammaHW_C, gammaDB_C);
            contrast = new SOverlayContrast(name, contrastHW_C, contrastDB_C);
            saturation = new SOverlaySaturation(name, saturationHW_C, saturationDB_C);
            hue = new SOverlayHue(name, hueHW_C, hueDB_C);
         

            // Only the GUI-side controls are registered as the feature's properties, and the hw
            // controls are reached through the SOverlay* objects. This order is brightness,
            // contrast, saturation, gamma, hue, which is not the order of construction above.
            _SProperties = new SProperty[] {
                brightness.dbBrightness,
                contrast.dbContrast,
                saturation.dbSaturation,
                gamma.dbGamma,
                hue.dbHue };
        }
    }
    #endregion

    #region STheaterModeFeature
    /// <summary>
	/// This class is a wrapper of the egis module.
	/// class name differs, but underneath its using the same
	/// driver information and class and property object.
	/// 
	/// We wrap it up like this to reduce confusion when coding/understanding code.
	/// </summary>
    [Serializable]
    public sealed class STheaterModeFeature : SFeature
    {
        public SDisplayMode displayMode;
        public STheaterSettings theaterSettings;
        
        public STheaterModeFeature(string name,
            SProperty_Int display_C,
            SProperty_Int theater_C) :
            base(name)
        {
            // The suffixes "_d" and "_s" keep the two property names distinct under the same
            // feature name, for example "TheaterMode_d" and "TheaterMode_s".
            displayMode = new SDisplayMode(name + "_d",display_C);
            theaterSettings = new STheaterSettings(name + "_s",theater_C);

            // Both controls are registered directly, since theater mode has no hardware/GUI split.
            _SProperties = new SProperty[] { displayMode, theaterSettings };
        }

    }
    #endregion

    #region SVideoOverlay
    /// <summary>
    /// Define the Aspect_VideoOverlay
    /// 
    /// Scope: public
    /// 
    /// Contains:
    /// 
    /// SVideoOverlay : SAspectBase
    /// SOverlayFeature : SFeature
    /// STheaterModeFeature : SFeature
    /// SBrightness_Control : SPropertySetting_Int
    /// SContrast_Control : SPropertySetting_Int
    /// SSaturation_Control : SPropertySetting_Int
    /// SGamma_Control : SPropertySetting_Int
    /// SHue_Control : SPropertySetting_Int
    /// SDisplayMode : SPropertySetting_Int
    /// STheaterSettings : SPropertySetting_Int
    /// </summary>
    [Serializable]
    public sealed class SVideoOverlay : SAspect
    {
        public const string AspectName = "VideoOverlay";
        public const string overlayFeatureName = "Overlay";
        public const string theaterFeatureName = "TheaterMode";

        #region Egis Values
        /// <summary>
        /// These codes are not contiguous (0, 1, 4), so they must be compared as values and never
        /// used as an array index.
        /// </summary>
        public const int DisplayMode_Standard = 0;
        public const int DisplayMode_Theater = 1;
        public const int DisplayMode_SameOnAll = 4;

        /// <summary>
        /// These codes are not contiguous (1, 2, 16, 32), so they must be compared as values and
        /// never used as an array index.
        /// </summary>
        public const int TheaterMode_MatchSource = 1;
        public const int TheaterMode_FullScreen = 2;
        public const int TheaterMode_43Ratio = 16;
        public const int TheaterMode_169Ratio = 32;
        #endregion

        public SOverlayFeature overlayFeature;
        public STheaterModeFeature theaterFeature;


        public SVideoOverlay(
            IAspect iAspect,
            SProperty_Int brightnessHW_C,
            SProperty_Int brightnessDB_C,
            SProperty_Int contrastHW_C,
            SProperty_Int contrastDB_C,
            SProperty_Int saturationHW_C,
            SProperty_Int saturationDB_C,
            SProperty_Int gammaHW_C,
            SProperty_Int gammaDB_C,
            SProperty_Int hueHW_C,
            SProperty_Int hueDB_C,
            SProperty_Int display_C,
            SProperty_Int theater_C) :
            base(AspectName, iAspect)
        {
            // The same argument list is passed through in a different order than SOverlayFeature's
            // parameters. Gamma comes before hue here and after saturation there, so a swap
            // between the two would still compile.
            overlayFeature = new SOverlayFeature(overlayFeatureName,
                brightnessHW_C, brightnessDB_C,contrastHW_C, contrastDB_C,
                saturationHW_C, saturationDB_C, gammaHW_C, gammaDB_C,
                hueHW_C, hueDB_C);

            theaterFeature = new STheaterModeFeature(theaterFeatureName, display_C, theater_C);

            // The overlay feature comes first and theater mode second.
            _SFeatures = new SFeature[] { overlayFeature, theaterFeature };
            // Marks this aspect as taking part in profiles.
            supportProfile = true;
        }
    }
    #endregion
}
