/*
 * Defines display settings as features. Each feature class derives from Foundation.SFeature, owns
 * a single readonly Control property, and lists that control as the only entry of _SProperties.
 * Boolean and integer controls reuse the Foundation setting bases. Mapping info and mode info each
 * get a wrapper value type and an abstract setting base holding four values: current (C), default
 * (D), requested (T) and client (L). Fresh constructors create the storage and hand the current
 * and default wrappers back through out parameters, cousin constructors share storage with an
 * existing instance, and copy constructors duplicate it. DISPLAYINFO is a separate plain record of
 * per-display fields.
 */
using System;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
	#region Feature Properties
	#region ACTIVE
	/// <summary>
	/// Boolean control for the ACTIVE feature. All storage and comparison logic lives in
	/// Foundation.SPropertySetting_bool, and these constructors only forward their arguments to it.
	/// </summary>
	[Serializable]
	public sealed class SACTIVE_Control : Foundation.SPropertySetting_bool
	{
		#region Constructors
		/// <summary>
		/// The base constructor must assign C_ and D_ before returning, so the owning feature
		/// receives the current and default holders through these out parameters.
		/// </summary>
		internal SACTIVE_Control(out Foundation._bool_ C_, out Foundation._bool_ D_, Foundation._boolean_ hasChanges_, Foundation._boolean_ hasUpdated_, string name_) : base(out C_, out D_, hasChanges_, hasUpdated_, name_) {}
		internal SACTIVE_Control(out Foundation._bool_ C_, out Foundation._bool_ D_, SACTIVE_Control cousin_) : base(out C_, out D_, cousin_) {}
		internal SACTIVE_Control(SACTIVE_Control old_) : base(old_) {}
		#endregion
	}

	/// <summary>
	/// Feature wrapper for the ACTIVE control. SPropertySetting_MAPPINGINFO.UnApplied and
	/// SPropertySetting_MODEINFO.UnApplied read this control's Current value from the adapter's
	/// DisplaysManagerInfo.
	/// </summary>
	[Serializable]
	public sealed class SACTIVE : Foundation.SFeature
	{
		#region Properties
		public readonly SACTIVE_Control Control;
		#endregion

		#region Constructors
		/// <summary>
		/// The base constructor runs first and assigns available_ and supported_. The control is
		/// then built from this.hasChanges and this.hasUpdated as the base holds them, so the
		/// feature and its control share the same flags.
		/// </summary>
		internal SACTIVE(out Foundation._bool_ C_, out Foundation._bool_ D_, out Foundation._bool_ available_, out Foundation._bool_ supported_, Foundation._boolean_ hasChanges_, Foundation._boolean_ hasUpdated_, string name_) : base(name_, out available_, out supported_, hasChanges_, hasUpdated_)
		{
			this.Control = new SACTIVE_Control(out C_, out D_, this.hasChanges, this.hasUpdated, name_);
			// _SProperties can only be filled after Control exists. A one-element array means the
			// feature exposes exactly this one property.
			this._SProperties = new Foundation.SProperty[] { this.Control };
		}
		/// <summary>
		/// The cousin constructor builds its control from cousin_.Control, so both features'
		/// controls are set up against the same source.
		/// </summary>
		internal SACTIVE(out Foundation._bool_ C_, out Foundation._bool_ D_, out Foundation._bool_ available_, out Foundation._bool_ supported_, SACTIVE cousin_) : base(out available_, out supported_, cousin_)
		{
			this.Control = new SACTIVE_Control(out C_, out D_, cousin_.Control);
			this._SProperties = new Foundation.SProperty[] { this.Control };
		}
		/// <summary>
		/// The copy constructor builds a new control from old_.Control instead of reusing it.
		/// </summary>
		internal SACTIVE(SACTIVE old_) : base(old_)
		{
			this.Control = new SACTIVE_Control(old_.Control);
			this._SProperties = new Foundation.SProperty[] { this.Control };
		}
		#endregion

		#region Declarations
		/// <summary>
		/// Static name identifying this feature. Each feature class in this file declares its own
		/// FeatureName.
		/// </summary>
		public static readonly string FeatureName = "ACTIVE";
		#endregion
	}
	#endregion

	#region ATIREFRESHRATE
	/// <summary>
	/// Integer control for the ATIREFRESHRATE feature. It is built exactly like the ACTIVE control
	/// but on Foundation.SPropertySetting_int.
	/// </summary>
	[Serializable]
	public sealed class SATIREFRESHRATE_Control : Foundation.SPropertySetting_int
	{
		#region Constructors
		internal SATIREFRESHRATE_Control(out Foundation._int_ C_, out Foundation._int_ D_, Foundation._boolean_ hasChanges_, Foundation._boolean_ hasUpdated_, string name_) : base(out C_, out D_, hasChanges_, hasUpdated_, name_) {}
		internal SATIREFRESHRATE_Control(out Foundation._int_ C_, out Foundation._int_ D_, SATIREFRESHRATE_Control cousin_) : base(out C_, out D_, cousin_) {}
		internal SATIREFRESHRATE_Control(SATIREFRESHRATE_Control old_) : base(old_) {}
		#endregion
	}

	/// <summary>
	/// Feature wrapper for the ATIREFRESHRATE control. It follows the same three-constructor
	/// pattern as SACTIVE.
	/// </summary>
	[Serializable]
	public sealed class SATIREFRESHRATE : Foundation.SFeature
	{
		#region Properties
		public readonly SATIREFRESHRATE_Control Control;
		#endregion

		#region Constructors
		/// <summary>
		/// The integer current and default holders reach the caller through C_ and D_.
		/// </summary>
		internal SATIREFRESHRATE(out Foundation._int_ C_, out Foundation._int_ D_, out Foundation._bool_ available_, out Foundation._bool_ supported_, Foundation._boolean_ hasChanges_, Foundation._boolean_ hasUpdated_, string name_) : base(name_, out available_, out supported_, hasChanges_, hasUpdated_)
		{
			this.Control = new SATIREFRESHRATE_Control(out C_, out D_, this.hasChanges, this.hasUpdated, name_);
			this._SProperties = new Foundation.SProperty[] { this.Control };
		}
		internal SATIREFRESHRATE(out Foundation._int_ C_, out Foundation._int_ D_, out Foundation._bool_ available_, out Foundation._bool_ supported_, SATIREFRESHRATE cousin_) : base(out available_, out supported_, cousin_)
		{
			this.Control = new SATIREFRESHRATE_Control(out C_, out D_, cousin_.Control);
			this._SProperties = new Foundation.SProperty[] { this.Control };
		}
		internal SATIREFRESHRATE(SATIREFRESHRATE old_) : base(old_)
		{
			this.Control = new SATIREFRESHRATE_Control(old_.Control);
			this._SProperties = new Foundation.SProperty[] { this.Control };
		}
		#endregion

		#region Declarations
		public static readonly string FeatureName = "ATIREFRESHRATE";
		#endregion
	}
	#endregion

	#region MAPPINGINFO
	/// <summary>
	/// Mutable holder for a MAPPINGINFO value that raises its dirty flag only when a different
	/// value is written.
	/// </summary>
	[Serializable]
	public sealed class _MAPPINGINFO_ : Foundation._value_
	{
		/// <summary>
		/// This reference is never reassigned after construction. The setter copies into it with
		/// CloneInfo, so an object obtained from the getter keeps reflecting later writes.
		/// </summary>
		private VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.MAPPINGINFO _W;

		#region Constructors
		/// <summary>
		/// dirty_ may be null. In that case writes still update the value but raise no flag.
		/// </summary>
		public _MAPPINGINFO_(Foundation._boolean_ dirty_) : base(dirty_)
		{
			this._W = new VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.MAPPINGINFO();
		}
		public _MAPPINGINFO_(_MAPPINGINFO_ old_) : base(old_)
		{
			// The copy builds a new MAPPINGINFO from old_.W, so the two holders do not share the
			// wrapped object.
			this._W = new VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.MAPPINGINFO(old_.W);
		}
		#endregion

		#region Public C# Methods
		public VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.MAPPINGINFO W
		{
			get
			{
				return this._W;
			}
			set
			{
				// An equal value is neither copied nor flagged. For example, writing back the
				// value already held leaves the dirty flag as it was.
				if (!this._W.Equals(value, true))
				{
					this._W.CloneInfo(value);
					if (null != base.dirty)
					{
						base.dirty.W = true;
					}
				}
			}
		}
		public sealed override string ToString()
		{
			return this.W.ToString();
		}
		/// <summary>
		/// Parsing is delegated entirely to MAPPINGINFO.TryParse.
		/// </summary>
		public static bool TryParse(string s, out VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.MAPPINGINFO result)
		{
			return VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.MAPPINGINFO.TryParse(s, out result);
		}
		#endregion
	}

	/// <summary>
	/// Abstract setting for a MAPPINGINFO value. It keeps current, default, requested and client
	/// copies, plus the adapter needed by UnApplied.
	/// </summary>
	[Serializable]
	public  abstract class SPropertySetting_MAPPINGINFO : Foundation.SProperty
	{
		/// <summary>
		/// The adapter is used only by UnApplied, to reach the ACTIVE control.
		/// </summary>
		private readonly IGraphicsAdapter iGraphicsAdapter;

		private _MAPPINGINFO_ _C;
		private _MAPPINGINFO_ _D;
		/// <summary>
		/// _L is a bare MAPPINGINFO rather than a wrapper, so writing the client value raises
		/// neither hasChanges nor hasUpdated.
		/// </summary>
		private VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.MAPPINGINFO _L;
		private _MAPPINGINFO_ _T;

		#region Constructors
		protected SPropertySetting_MAPPINGINFO(out _MAPPINGINFO_ C_, out _MAPPINGINFO_ D_, Foundation._boolean_ hasChanges_, Foundation._boolean_ hasUpdated_, string name_, IGraphicsAdapter iGraphicsAdapter_) : base(name_, hasChanges_, hasUpdated_)
		{
			// The current and default holders report into hasUpdated, while the requested holder
			// below reports into hasChanges. Writes from the owner through C_ and D_ therefore
			// look like updates, and writes to T look like changes.
			this._C = new _MAPPINGINFO_(this.hasUpdated);
			C_ = this._C;
			this._D = new _MAPPINGINFO_(this.hasUpdated);
			D_ = this._D;
			this._T = new _MAPPINGINFO_(this.hasChanges);
			this._L = new VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.MAPPINGINFO();
			this.iGraphicsAdapter = iGraphicsAdapter_;
		}
		/// <summary>
		/// Cousins share the same _C, _D and _T objects, so a write through either instance is
		/// visible to both. Only _L is private to each instance.
		/// </summary>
		protected SPropertySetting_MAPPINGINFO(out _MAPPINGINFO_ C_, out _MAPPINGINFO_ D_, SPropertySetting_MAPPINGINFO cousin_) : base(cousin_, true)
		{
			this._C = cousin_._C;
			C_ = this._C;
			this._D = cousin_._D;
			D_ = this._D;
			this._T = cousin_._T;
			this._L = new VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.MAPPINGINFO();
			this.iGraphicsAdapter = cousin_.iGraphicsAdapter;
		}
		/// <summary>
		/// The copy constructor clones C, D and T into independent holders. The client value is not
		/// carried over; _L starts as a new empty MAPPINGINFO.
		/// </summary>
		protected SPropertySetting_MAPPINGINFO(SPropertySetting_MAPPINGINFO old_) : base(old_, false)
		{
			this._C = new _MAPPINGINFO_(old_._C);
			this._D = new _MAPPINGINFO_(old_._D);
			this._T = new _MAPPINGINFO_(old_._T);
			this._L = new VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.MAPPINGINFO();
			this.iGraphicsAdapter = old_.iGraphicsAdapter;
		}
		#endregion

		#region Validation
		/// <summary>
		/// Accepts every value here. It is the override point consulted by the L and T setters
		/// before anything is stored.
		/// </summary>
		protected virtual bool Validate(VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.MAPPINGINFO Source)
		{
			return true;
		}
		#endregion

		#region Public C# Methods
		/// <summary>
		/// C and D have no setters on this class. They are written only through the holders handed
		/// out by the constructor.
		/// </summary>
		public virtual VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.MAPPINGINFO C
		{
			get
			{
				return this._C.W;
			}
		}
		public virtual VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.MAPPINGINFO D
		{
			get
			{
				return this._D.W;
			}
		}
		public virtual VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.MAPPINGINFO L
		{
			get
			{
				return this._L;
			}
			// The value is copied into the existing _L only when Validate accepts it. A rejected
			// value is dropped without any signal.
			set
			{
				if (this.Validate(value))
				{ this._L.CloneInfo(value); }
			}
		}
		public virtual VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.MAPPINGINFO T
		{
			get
			{
				return this._T.W;
			}
			// After validation, the wrapper setter may still skip the write if the value is equal
			// to the one held, and then hasChanges is not raised.
			set
			{
				if (this.Validate(value))
				{ this._T.W = value; }
			}
		}

		/// <summary>
		/// Reports a pending change only while the adapter's ACTIVE control is currently true. For
		/// example, with ACTIVE false, C and T that differ still give false.
		/// </summary>
		public override bool UnApplied()
		{
			bool flag = false;
			// The adapter object is cast to SGraphicsAdapter so its DisplaysManagerInfo can be
			// read.
			SGraphicsAdapter graphicsAdapter = this.iGraphicsAdapter.GetSAdapter() as SGraphicsAdapter;
			if (graphicsAdapter.DisplaysManagerInfo.Active.Control.Current == true)
			{
				flag = !this.C.Equals(this.T, true);
			}
			return flag;
		}
		/// <summary>
		/// Compares the default with the requested value T, not with the current value C.
		/// </summary>
		public override bool AtDefault()
		{
			return this.D.Equals(this.T, true);
		}
		#endregion
		#region Protected C# Properties
		/// <summary>
		/// Value is an alias for RequestedValue, so a string written here is parsed and checked exactly
		/// like a direct T assignment.
		/// </summary>
		public sealed override string Value
		{
			get
			{
				return this.RequestedValue;
			}
			// Input that fails to parse is ignored and leaves T untouched.
			set
			{
				VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.MAPPINGINFO result;
				if (_MAPPINGINFO_.TryParse(value, out result))
					this.T = result;
			}
		}
		/// <summary>
		/// CurrentValue, DefaultValue and ClientValue are the string forms of C, D and L, produced
		/// by the ToString methods of the holder or the wrapped value.
		/// </summary>
		public sealed override string CurrentValue
		{
			get
			{
				return this._C.ToString();
			}
		}
		public sealed override string DefaultValue
		{
			get 
			{
				return this._D.ToString();
			}
		}
		public sealed override string ClientValue
		{
			get
			{
				return this._L.ToString();
			}
		}
		public sealed override string RequestedValue
		{
			get
			{
				return this._T.ToString();
			}
			// Writing RequestedValue follows the same path as writing Value: parse first, then
			// assign T so that Validate applies.
			set
			{
				VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.MAPPINGINFO result;
				if (_MAPPINGINFO_.TryParse(value, out result))
					this.T = result;
			}
		}
		#endregion
	}

	[Serializable]
	public sealed class SMAPPINGINFO_Control : SPropertySetting_MAPPINGINFO
	{
		#region Constructors
		internal SMAPPINGINFO_Control(out _MAPPINGINFO_ C_, out _MAPPINGINFO_ D_, Foundation._boolean_ hasChanges_, Foundation._boolean_ hasUpdated_, string name_, IGraphicsAdapter iGraphicsAdapter_) : base(out C_, out D_, hasChanges_, hasUpdated_, name_, iGraphicsAdapter_) { }
		internal SMAPPINGINFO_Control(out _MAPPINGINFO_ C_, out _MAPPINGINFO_ D_, SMAPPINGINFO_Control cousin_) : base(out C_, out D_, cousin_) { }
		internal SMAPPINGINFO_Control(SMAPPINGINFO_Control old_) : base(old_) { }
		#endregion
	}

	/// <summary>
	/// MAPPINGINFO
	/// </summary>
	[Serializable]
	public sealed class SMAPPINGINFO : Foundation.SFeature
	{
		#region Properties
		public readonly SMAPPINGINFO_Control Control;
		#endregion

		#region Constructors
		internal SMAPPINGINFO(out _MAPPINGINFO_ C_, out _MAPPINGINFO_ D_, out Foundation._bool_ available_, out Foundation._bool_ supported_, Foundation._boolean_ hasChanges_, Foundation._boolean_ hasUpdated_, string name_, IGraphicsAdapter iGraphicsAdapter_) : base(name_, out available_, out supported_, hasChanges_, hasUpdated_)
		{
			this.Control = new SMAPPINGINFO_Control(out C_, out D_, this.hasChanges, this.hasUpdated, name_, iGraphicsAdapter_);
			this._SProperties = new Foundation.SProperty[] { this.Control };
		}
		internal SMAPPINGINFO(out _MAPPINGINFO_ C_, out _MAPPINGINFO_ D_, out Foundation._bool_ available_, out Foundation._bool_ supported_, SMAPPINGINFO cousin_) : base(out available_, out supported_, cousin_)
		{
			this.Control = new SMAPPINGINFO_Control(out C_, out D_, cousin_.Control);
			this._SProperties = new Foundation.SProperty[] { this.Control };
		}
		internal SMAPPINGINFO(SMAPPINGINFO old_) : base(old_)
		{
			this.Control = new SMAPPINGINFO_Control(old_.Control);
			this._SProperties = new Foundation.SProperty[] { this.Control };
		}
		#endregion

		#region Declarations
		public static readonly string FeatureName = "MAPPINGINFO";
		#endregion
	}
	#endregion

	#region MODEINFO
	/// <summary>
	/// Mutable holder for a MODEINFO value. It filters writes by colour depth and orientation
	/// before storing anything.
	/// </summary>
	[Serializable]
	public sealed class _MODEINFO_ : Foundation._value_
	{
		private VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.MODEINFO _W;

		#region Constructors
		public _MODEINFO_(Foundation._boolean_ dirty_) : base(dirty_)
		{
			this._W = new VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.MODEINFO();
		}
		/// <summary>
		/// Copying builds a new MODEINFO from old_.W, so the copy and the original hold separate
		/// objects.
		/// </summary>
		public _MODEINFO_(_MODEINFO_ old_) : base(old_)
		{
			this._W = new VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.MODEINFO(old_.W);
		}
		#endregion

		#region Public C# Methods
		public VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.MODEINFO W
		{
			get
			{
				return this._W;
			}
			set
			{
				// A write is accepted only when colourDepth is BPP08, BPP16 or BPP32 and
				// orientation is one of the four listed angles. Any other value is silently
				// dropped and no dirty flag is raised.
				if (	(VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.BPP.BPP08 == value.colourDepth)
					||  (VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.BPP.BPP16 == value.colourDepth)
					||  (VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.BPP.BPP32 == value.colourDepth)
					)
				{
					if (	(VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.ANGLES.ANGLE000 == value.orientation)
						||  (VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.ANGLES.ANGLE090 == value.orientation)
						||  (VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.ANGLES.ANGLE180 == value.orientation)
						||  (VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.ANGLES.ANGLE270 == value.orientation)
						)
					{
						// For example, a value with BPP16 and ANGLE090 that differs from _W is
						// copied in and raises the dirty flag. An equal value does neither.
						if (!this._W.Equals(value, true))
						{
							this._W.CloneInfo(value, true);
							if (null != base.dirty)
								base.dirty.W = true;
						}
					}
				}
			}
		}
		public sealed override string ToString()
		{
			return this.W.ToString();
		}
		public static bool TryParse(string s, out VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.MODEINFO result)
		{
			return VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.MODEINFO.TryParse(s, out result);
		}
		#endregion
	}

	/// <summary>
	/// Same four-value layout and constructor sharing rules as SPropertySetting_MAPPINGINFO.
	/// Validate and UnApplied behave differently here.
	/// </summary>
	[Serializable]
	public abstract class SPropertySetting_MODEINFO : Foundation.SProperty
	{
		private readonly IGraphicsAdapter iGraphicsAdapter;

		private _MODEINFO_ _C;
		private _MODEINFO_ _D;
		private VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.MODEINFO _L;
		private _MODEINFO_ _T;

		#region Constructors
		protected SPropertySetting_MODEINFO(out _MODEINFO_ C_, out _MODEINFO_ D_, Foundation._boolean_ hasChanges_, Foundation._boolean_ hasUpdated_, string name_, IGraphicsAdapter iGraphicsAdapter_) : base(name_, hasChanges_, hasUpdated_)
		{
			this._C = new _MODEINFO_(this.hasUpdated);
			C_ = this._C;
			this._D = new _MODEINFO_(this.hasUpdated);
			D_ = this._D;
			// As with mapping info, T reports into hasChanges while C and D report into
			// hasUpdated.
			this._T = new _MODEINFO_(this.hasChanges);
			this._L = new VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.MODEINFO();
			this.iGraphicsAdapter = iGraphicsAdapter_;
		}
		/// <summary>
		/// Cousins share the _C, _D and _T holders, while each instance gets its own fresh _L.
		/// </summary>
		protected SPropertySetting_MODEINFO(out _MODEINFO_ C_, out _MODEINFO_ D_, SPropertySetting_MODEINFO cousin_) : base(cousin_, true)
		{
			this._C = cousin_._C;
			C_ = this._C;
			this._D = cousin_._D;
			D_ = this._D;
			this._T = cousin_._T;
			this._L = new VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.MODEINFO();
			this.iGraphicsAdapter = cousin_.iGraphicsAdapter;
		}
		protected SPropertySetting_MODEINFO(SPropertySetting_MODEINFO old_) : base(old_, false)
		{
			this._C = new _MODEINFO_(old_._C);
			this._D = new _MODEINFO_(old_._D);
			this._T = new _MODEINFO_(old_._T);
			this._L = new VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.MODEINFO();
			this.iGraphicsAdapter = old_.iGraphicsAdapter;
		}
		#endregion

		#region Validation
		/// <summary>
		/// Applies the same depth and orientation rules as the _MODEINFO_ setter. This matters most
		/// for L, which is a bare MODEINFO and has no other check.
		/// </summary>
		protected virtual bool Validate(VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.MODEINFO Source)
		{
			bool flag = false;
			if (	(VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.BPP.BPP08 == Source.colourDepth)
				||  (VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.BPP.BPP16 == Source.colourDepth)
				||  (VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.BPP.BPP32 == Source.colourDepth)
				)
			{
				if (	(VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.ANGLES.ANGLE000 == Source.orientation)
					||  (VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.ANGLES.ANGLE090 == Source.orientation)
					||  (VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.ANGLES.ANGLE180 == Source.orientation)
					||  (VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.ANGLES.ANGLE270 == Source.orientation)
					)
				{ flag = true; }
			}
			return flag;
		}
		#endregion

		#region Public C# Methods
		public virtual VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.MODEINFO C
		{
			get
			{
				return this._C.W;
			}
		}
		public virtual VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.MODEINFO D
		{
			get
			{
				return this._D.W;
			}
		}
		public virtual VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.MODEINFO L
		{
			get
			{
				return this._L;
			}
			// Only validated values are copied into _L. A rejected value leaves the client copy
			// unchanged.
			set
			{
				if (this.Validate(value))
				{ this._L.CloneInfo(value, true); }
			}
		}
		public virtual VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.MODEINFO T
		{
			get
			{
				return this._T.W;
			}
			// Values that pass Validate meet the same test again in the wrapper setter, which also
			// skips equal values.
			set
			{
				if (this.Validate(value))
				{ this._T.W = value; }
			}
		}

		/// <summary>
		/// Unlike the mapping setting, this always compares C with T. The ACTIVE control's Current
		/// value only selects which second argument is passed to Equals.
		/// </summary>
		public override bool UnApplied()
		{
			bool flag = false;
			// The adapter is cast to SGraphicsAdapter to reach DisplaysManagerInfo and its ACTIVE
			// control.
			SGraphicsAdapter graphicsAdapter = this.iGraphicsAdapter.GetSAdapter() as SGraphicsAdapter;
			if (graphicsAdapter.DisplaysManagerInfo.Active.Control.Current == true)
			{
				flag = !this.C.Equals(this.T, true);
			}
			else
			{ flag = !this.C.Equals(this.T, false); }
			return flag;
		}
		/// <summary>
		/// The requested value T is measured against the default, regardless of what is currently
		/// applied.
		/// </summary>
		public override bool AtDefault()
		{
			return this.D.Equals(this.T, true);
		}
		#endregion
		#region Protected C# Properties
		public sealed override string Value
		{
			get
			{
				return this.RequestedValue;
			}
			// Parse failures and values rejected by Validate both leave T unchanged.
			set
			{
				VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.MODEINFO result;
				if (_MODEINFO_.TryParse(value, out result))
					this.T = result;
			}
		}
		public sealed override string CurrentValue
		{
			get
			{
				return this._C.ToString();
			}
		}
		public sealed override string DefaultValue
		{
			get 
			{
				return this._D.ToString();
			}
		}
		public sealed override string ClientValue
		{
			get
			{
				return this._L.ToString();
			}
		}
		public sealed override string RequestedValue
		{
			get
			{
				return this._T.ToString();
			}
			// This is the same parse-then-assign path as Value. A string describing an unsupported
			// depth or angle is discarded after it parses.
			set
			{
				VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.MODEINFO result;
				if (_MODEINFO_.TryParse(value, out result))
					this.T = result;
			}
		}
		#endregion
	}

	/// <summary>
	/// Sealed concrete mode setting. Its constructors only forward to SPropertySetting_MODEINFO.
	/// </summary>
	[Serializable]
	public sealed class SMODEINFO_Control : SPropertySetting_MODEINFO
	{
		#region Constructors
		internal SMODEINFO_Control(out _MODEINFO_ C_, out _MODEINFO_ D_, Foundation._boolean_ hasChanges_, Foundation._boolean_ hasUpdated_, string name_, IGraphicsAdapter iGraphicsAdapter_) : base(out C_, out D_, hasChanges_, hasUpdated_, name_, iGraphicsAdapter_) { }
		internal SMODEINFO_Control(out _MODEINFO_ C_, out _MODEINFO_ D_, SMODEINFO_Control cousin_) : base(out C_, out D_, cousin_) { }
		internal SMODEINFO_Control(SMODEINFO_Control old_) : base(old_) { }
		#endregion
	}

	/// <summary>
	/// MODEINFO
	/// </summary>
	[Serializable]
	public sealed class SMODEINFO : Foundation.SFeature
	{
		#region Properties
		public readonly SMODEINFO_Control Control;
		#endregion

		#region Constructors
		/// <summary>
		/// The adapter is passed through to the control, whose UnApplied needs it to reach the
		/// ACTIVE control.
		/// </summary>
		internal SMODEINFO(	out _MODEINFO_ C_, out _MODEINFO_ D_, out Foundation._bool_ available_, out Foundation._bool_ supported_, 
							Foundation._boolean_ hasChanges_, Foundation._boolean_ hasUpdated_, string name_, IGraphicsAdapter iGraphicsAdapter_) : base(name_, out available_, out supported_, hasChanges_, hasUpdated_)
		{
			this.Control = new SMODEINFO_Control(out C_, out D_, this.hasChanges, this.hasUpdated, name_, iGraphicsAdapter_);
			this._SProperties = new Foundation.SProperty[] { this.Control };
		}
		internal SMODEINFO(out _MODEINFO_ C_, out _MODEINFO_ D_, out Foundation._bool_ available_, out Foundation._bool_ supported_, SMODEINFO cousin_) : base(out available_, out supported_, cousin_)
		{
			this.Control = new SMODEINFO_Control(out C_, out D_, cousin_.Control);
			this._SProperties = new Foundation.SProperty[] { this.Control };
		}
		internal SMODEINFO(SMODEINFO old_) : base(old_)
		{
			this.Control = new SMODEINFO_Control(old_.Control);
			this._SProperties = new Foundation.SProperty[] { this.Control };
		}
		#endregion

		#region Declarations
		public static readonly string FeatureName = "MODEINFO";
		#endregion
	}
	#endregion

	#region PRIMARY
	/// <summary>
	/// Boolean control for the PRIMARY feature, built on Foundation.SPropertySetting_bool like the
	/// ACTIVE control.
	/// </summary>
	[Serializable]
	public sealed class SPRIMARY_Control : Foundation.SPropertySetting_bool
	{
		#region Constructors
		internal SPRIMARY_Control(out Foundation._bool_ C_, out Foundation._bool_ D_, Foundation._boolean_ hasChanges_, Foundation._boolean_ hasUpdated_, string name_) : base(out C_, out D_, hasChanges_, hasUpdated_, name_) {}
		internal SPRIMARY_Control(out Foundation._bool_ C_, out Foundation._bool_ D_, SPRIMARY_Control cousin_) : base(out C_, out D_, cousin_) {}
		internal SPRIMARY_Control(SPRIMARY_Control old_) : base(old_) {}
		#endregion
	}

	/// <summary>
	/// PRIMARY
	/// </summary>
	[Serializable]
	public sealed class SPRIMARY : Foundation.SFeature
	{
		#region Properties
		public readonly SPRIMARY_Control Control;
		#endregion

		#region Constructors
		/// <summary>
		/// This follows the same pattern as the other features: the base assigns availability and
		/// support, then the control is built on the base's flags.
		/// </summary>
		internal SPRIMARY(out Foundation._bool_ C_, out Foundation._bool_ D_, out Foundation._bool_ available_, out Foundation._bool_ supported_, Foundation._boolean_ hasChanges_, Foundation._boolean_ hasUpdated_, string name_) : base(name_, out available_, out supported_, hasChanges_, hasUpdated_)
		{
			this.Control = new SPRIMARY_Control(out C_, out D_, this.hasChanges, this.hasUpdated, name_);
			this._SProperties = new Foundation.SProperty[] { this.Control };
		}
		internal SPRIMARY(out Foundation._bool_ C_, out Foundation._bool_ D_, out Foundation._bool_ available_, out Foundation._bool_ supported_, SPRIMARY cousin_) : base(out available_, out supported_, cousin_)
		{
			this.Control = new SPRIMARY_Control(out C_, out D_, cousin_.Control);
			this._SProperties = new Foundation.SProperty[] { this.Control };
		}
		internal SPRIMARY(SPRIMARY old_) : base(old_)
		{
			this.Control = new SPRIMARY_Control(old_.Control);
			this._SProperties = new Foundation.SProperty[] { this.Control };
		}
		#endregion

		#region Declarations
		public static readonly string FeatureName = "PRIMARY";
		#endregion
	}
	#endregion
	#endregion

	/// <summary>
	/// Plain serializable record of one display's properties, made up of public fields only with no
	/// behaviour. None of the feature classes above reference it.
	/// </summary>
	[Serializable]
	public sealed class DISPLAYINFO
	{
		public int				displayIndex;					// displayIndex is the defined Index of this specific display
		public int				displayType;					// default display type
		public int				displayShowType;				// reserved for future use
		public bool				displayStatus;					// display on/off
		public string			displayName;					// Monitor EDID name string
		public int				adapterIndex;					// physical adapter index in a multi-adapter configuration
		public int				controllerIndex;				// The controller index, should be identical to the display index for non-mirroring cards
		public int				displayOutputType;				// display output type
		public bool				mvpuSupported;					// reserved for future use
	}
}
