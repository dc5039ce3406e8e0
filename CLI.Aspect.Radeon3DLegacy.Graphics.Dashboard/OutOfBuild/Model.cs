/*
 * Holds the dashboard's settings by forwarding each Int32 property to the T field of a matching
 * entry in the shared SRadeon3DLegacy object. Each write casts to that entry's enum type, and each
 * read casts back to Int32. Beside these values it keeps per-feature changed flags and a
 * ChangedFeature code, which the controllers set after each edit, and it inherits the observer
 * list from Subject. The parameterless constructor leaves SharedAspect null, so it must be
 * assigned before any setting property is read or written.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.Radeon3DLegacy.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.Radeon3DLegacy.Graphics.Dashboard
{
	/// <summary>
	/// Summary description for Model.
	/// </summary>
	public class Model : Subject
	{
        /// <summary>
        /// Every setting property reads and writes through this object; the model keeps no separate
        /// field for any setting value.
        /// </summary>
        private SRadeon3DLegacy sRadeon3DLegacy;

		private String			 changedFeature;

		private Boolean	isAAChanged;
        private Boolean isAFChanged;
        private Boolean isTMChanged;
        private Boolean isTOChanged;
        private Boolean isTLChanged;
        private Boolean isSEChanged;
        private Boolean isVSChanged;
		private Boolean isADChanged;
		private Boolean isAPIChanged;
        /// <summary>
        /// isAFChecked is outside both bulk setters and the IsNPChanged check; only its own
        /// property changes it.
        /// </summary>
        private Boolean isAFChecked;

        public Int32 afMethod;        
        public Boolean notifyViews = true;

		public Model()
		{
		}

        public Model(ref SRadeon3DLegacy sharedAspect)
        {
            this.sRadeon3DLegacy = sharedAspect;
        }

        public SRadeon3DLegacy SharedAspect
        {
            get
            {
                return sRadeon3DLegacy;
            }
            set
            {
                sRadeon3DLegacy = value;
            }
        }

		public String ChangedFeature
		{
			get 
			{
				return changedFeature;
			}
			set
			{
				changedFeature = value;
			}
		}

        /// <summary>
        /// No range check is made; whatever Int32 the caller passes is stored, including the 0 and
        /// 16 that ButtonController writes.
        /// </summary>
        public Int32 AntialiasingSamples
        {
            get
            {
                return this.SharedAspect.AA.Samples.T;
            }
            set
            {
                this.SharedAspect.AA.Samples.T = value;
            }
        }

        /// <summary>
        /// The cast to OAO does not check the value, so any Int32 is stored; ButtonController
        /// writes 1 or 2 here.
        /// </summary>
        public Int32 AntialiasingMode
        {
            get
            {
                return (Int32)this.SharedAspect.AA.Control.T;
            }
            set
            {
                this.SharedAspect.AA.Control.T = (OAO)value;
            }
        }

        public Int32 AntialiasingPerfMode
        {
            get
            {
                return (Int32)this.SharedAspect.AA.PerfMode.T;
            }
            set
            {
                this.SharedAspect.AA.PerfMode.T = (QP)value;
            }
        }

        public Int32 AnisotropicSamples
        {
            get
            {
                return this.SharedAspect.AF.Samples.T;
            }
            set
            {
                this.SharedAspect.AF.Samples.T = value;
            }
        }

        public Int32 AnisotropicMode
        {
            get
            {
                return (Int32)this.SharedAspect.AF.Control.T;
            }
            set
            {
                this.SharedAspect.AF.Control.T = (APQ)value;
            }
        }

        /// <summary>
        /// TrackbarController stores 3 minus the slider position here, so position 1 reads back as
        /// 2; MipMap receives the same reversal.
        /// </summary>
        public Int32 TexTure
        {
            get
            {
                return (Int32)this.SharedAspect.TO.Control.T;
            }
            set
            {
                this.SharedAspect.TO.Control.T = (HQPH)value;
            }
        }

        public Int32 MipMap
        {
            get
            {
                return (Int32)this.SharedAspect.TL.Control.T;
            }
            set
            {
                this.SharedAspect.TL.Control.T = (HQPH)value;
            }
        }

        /// <summary>
        /// TruForm takes the slider position unchanged, cast to OA.
        /// </summary>
        public Int32 TruForm
        {
            get
            {
                return (Int32)this.SharedAspect.TM.Control.T;
            }
            set
            {
                this.SharedAspect.TM.Control.T = (OA)value;
            }
        }

        /// <summary>
        /// ButtonController passes a value taken from shader_ActualValueSet here, not a combo
        /// index.
        /// </summary>
        public Int32 ShaderEffect
        {
            get
            {
                return (Int32)this.SharedAspect.SE_3D.Control.T;
            }
            set
            {
                this.SharedAspect.SE_3D.Control.T = (SE)value;
            }
        }

        public Int32 VSyncOGL
        {
            get
            {
                return (Int32)this.SharedAspect.VS_OGL.Control.T;
            }
            set
            {
                this.SharedAspect.VS_OGL.Control.T = (OPQO)value;
            }
        }

		public Int32 AlphaDither
		{
			get
			{
				return (Int32)this.SharedAspect.AD.Control.T;
			}
			set
			{
				this.SharedAspect.AD.Control.T = (EO)value;
			}
		}

		/// <summary>
		/// This property is write-only. It sets all nine change flags, including isAPIChanged, to
		/// one value, and leaves isAFChecked alone.
		/// </summary>
		public Boolean EverythingChanged
		{
			set
			{
				isAAChanged		= value;
                isAFChanged     = value;														
                isTOChanged     = value;					
                isTLChanged     = value;
                isTMChanged     = value;				
                isSEChanged     = value;
                isVSChanged     = value;				
				isADChanged		= value;		
				isAPIChanged	= value;	
			}
		}
		
		public Boolean IsAAChanged
		{
            get { return isAAChanged; }
            set { isAAChanged = value; }
		}

        public Boolean IsAFChanged
		{
            get { return isAFChanged; }
            set { isAFChanged = value; }
		}
        
        public Boolean IsAFChecked
        {
            get { return isAFChecked; }
            set { isAFChecked = value; }
        }

        public Boolean IsTOChanged
		{			
			get	{ return isTOChanged; }
			set	{ isTOChanged = value; }
		}

        public Boolean IsTLChanged
		{			
			get	{ return isTLChanged; }
			set	{ isTLChanged = value; }
		}

        public Boolean IsTMChanged
		{
			get	{ return isTMChanged; }
			set	{ isTMChanged = value; }
		}

        public Boolean IsSEChanged
		{
			get	{ return isSEChanged; }
			set	{ isSEChanged = value; }
		}

        public Boolean IsVSChanged
		{
			get	{ return isVSChanged; }
			set	{ isVSChanged = value; }
		}

		public Boolean IsADChanged
		{
			get { return isADChanged; }
			set { isADChanged = value; }
		}
			
		/// <summary>
		/// Returns true when any of eight feature flags is set; isAPIChanged and isAFChecked are
		/// not counted. For example, with only isADChanged set it returns true, and with only
		/// isAPIChanged set it returns false.
		/// </summary>
		public Boolean IsNPChanged
		{
			get 
			{ 
				if((isAAChanged || isAFChanged || isTOChanged ||  isTLChanged 
					|| isTMChanged || isSEChanged || isVSChanged || isADChanged ))
				{
					return true;
				}
				else
				{
					return false;
				}
			}

			// Setting writes the same eight flags, so clearing through here leaves isAPIChanged as
			// it was, unlike EverythingChanged.
			set
			{
                this.isAAChanged = value;
                this.isAFChanged = value;
                this.isTOChanged = value;
                this.isTLChanged = value;
                this.isTMChanged = value;
                this.isSEChanged = value;
                this.isVSChanged = value;
                this.isADChanged = value;
			}
		}

		public Boolean IsAPIChanged
		{
			get { return isAPIChanged; }
			set { isAPIChanged = value; }
		}
	}
}
