/*
 * Wraps seven small enum settings, each tied to an optional `_boolean_` dirty flag that is raised
 * whenever the stored value changes. Each class follows the same pattern: a constructor that takes
 * a required flag, one that takes no flag, and a copy constructor. Each also has a `Value`
 * property that accepts only a fixed set of enum members, a `ToString` that writes the member
 * name, and a static `TryParse` that reads that name back. Text for `TryParse` may be a bare name
 * or `key=name`, since everything up to the first '=' is dropped before matching. Parsing never
 * throws; any failure yields false and a per-class fallback value.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
    using RenderProfile = COPBQO;
    using ToggleState = OAO;
    using QualityPreference = QP;
    using AppPreference = APQ;
    using PrecisionPreference = HQPH;
    using OptimizationToggle = OPQO;
    using AppToggle = OA;
    /// <summary>
    /// Holds a `RenderProfile` choice, accepting six named profiles through `Value`;
    /// `[Serializable]` lets the runtime's serializers persist instances.
    /// </summary>
    [System.Serializable]
	public sealed class RenderProfileSetting : _value_
	{
	    /// <summary>
	    /// Starts at the enum's zero value, since no initializer is given, and keeps it until one
	    /// of the accepted members is assigned.
	    /// </summary>
	    RenderProfile _value;
		public RenderProfileSetting (_boolean_ dirty_) : base (dirty_)
		{
			if (dirty == null)
				Services.ReportNullArgumentAndThrowException ("dirty");
		}
        /// <summary>
        /// Passes a null flag to the base, so the null check in the `Value` setter skips marking
        /// anything dirty for instances built this way.
        /// </summary>
        public RenderProfileSetting () : base ((_boolean_)null)
		{
		}
		/// <summary>
		/// Copies the stored profile after the base copy; a null `old` fails when `old._value` is
		/// read.
		/// </summary>
		public RenderProfileSetting (RenderProfileSetting old) : base (old)
        {
            _value = old._value;
        }
        public RenderProfile Value
        {
            set
            {
                // Acts as a whitelist: a value not named in these cases, such as an integer cast
                // to the enum, matches no case and is dropped without error and without touching
                // the flag.
                switch (value)
                {
                case RenderProfile.CusSelection:
                case RenderProfile.Balanced:
                case RenderProfile.HiPerformance:
                case RenderProfile.HiQuality:
                case RenderProfile.OptPerformance:
                case RenderProfile.OptQuality:
                    // Only a real change marks the setting dirty; assigning `Balanced` twice in a
                    // row sets `W` once and the second assignment does nothing.
                    if (_value != value)
                    {
                        _value		= value;
                        // The flag may be null when the parameterless constructor was used, so the
                        // write is guarded.
                        if (dirty != null)
                            dirty.W    = true;
                    }
                    break;
                }
            }
            get
            {
                return _value;
            }
        }
        /// <summary>
        /// Writes the enum member name, which is exactly the text that `TryParse` compares against,
        /// so output from here parses back to the same member.
        /// </summary>
        public sealed override string ToString ()
        {
            return Value.ToString ();
        }
        public static bool TryParse (string s, out RenderProfile result)
        {
		    // Sets the fallback before the try block, so every false return, including one caused
		    // by an exception, leaves `result` as `CusSelection`.
		    result		= RenderProfile.CusSelection;

            try
            {
                bool			success		= false;
                RenderProfile	value		= RenderProfile.CusSelection;

                // Keeps only the text after the first '='; for `profile=hiquality`, i is 7 and s
                // becomes `hiquality`, while text without '=' is used whole.
                int	i	= s.IndexOf ('=');
                if (i >= 0) s	= s.Substring (i + 1);
                // Each comparison ignores case but not surrounding spaces, so ` Balanced` fails;
                // all six tests run with no early exit, and a later match would overwrite an
                // earlier one.
                if (0 == String.Compare (RenderProfile.Balanced     .ToString (), s, true))
                {
                    success			= true;
                    value			= RenderProfile.Balanced;
                }
                if (0 == String.Compare (RenderProfile.CusSelection .ToString (), s, true))
                {
                    success			= true;
                    value			= RenderProfile.CusSelection;
                }
                if (0 == String.Compare (RenderProfile.HiPerformance.ToString (), s, true))
                {
                    success			= true;
                    value			= RenderProfile.HiPerformance;
                }
                if (0 == String.Compare (RenderProfile.HiQuality    .ToString (), s, true))
                {
                    success			= true;
                    value			= RenderProfile.HiQuality;
                }
                if (0 == String.Compare (RenderProfile.OptPerformance.ToString (), s, true))
                {
                    success			= true;
                    value			= RenderProfile.OptPerformance;
                }
                if (0 == String.Compare (RenderProfile.OptQuality   .ToString (), s, true))
                {
                    success			= true;
                    value			= RenderProfile.OptQuality;
                }

                // `success` stays false unless one name matched, so unknown text leaves `result`
                // at its preset fallback.
                if (success)
                {
                    result = value;
                    return true;
                }
            }
            catch {}

            // Reached on no match and also after the empty catch swallows an exception, for
            // example when a null `s` makes `IndexOf` throw.
            return false;
        }
	}

    /// <summary>
    /// Holds a three-way `ToggleState` (`Off`, `App`, `On`) with the same dirty-tracking and
    /// parsing rules as the profile setting.
    /// </summary>
    [System.Serializable]
	public sealed class ToggleStateSetting : _value_
	{
	    /// <summary>
	    /// Left at the enum's zero value until an accepted member is assigned.
	    /// </summary>
	    ToggleState _value;
		/// <summary>
		/// Rejects a null flag by reporting it through `Services`; callers wanting no flag use the
		/// parameterless constructor instead.
		/// </summary>
		public ToggleStateSetting (_boolean_ dirty) : base (dirty)
		{
			if (dirty == null)
				Services.ReportNullArgumentAndThrowException ("dirty");
		}
        public ToggleStateSetting () : base ((_boolean_)null)
		{
		}
		public ToggleStateSetting (ToggleStateSetting old) : base (old)
        {
            _value = old._value;
        }

        public ToggleState Value
        {
            set
            {
                switch (value)
                {
                case ToggleState.Off:
                case ToggleState.App:
                case ToggleState.On:
                    // Only a change to a different accepted state raises `W`; repeating the
                    // current state leaves the flag as it was.
                    if (_value != value)
                    {
                        _value		= value;
                        if (dirty != null)
                            dirty.W	= true;
                    }
                    break;
                }
            }
            get
            {
                return _value;
            }
        }
        public sealed override string ToString ()
        {
            return Value.ToString ();
        }
        public static bool TryParse (string s, out ToggleState result)
        {
		    // `Off` is the fallback reported with every false return.
		    result		= ToggleState.Off;

            try
            {
                bool			success		= false;
                ToggleState	value		= ToggleState.Off;

                // The `key=value` prefix is stripped here as in every `TryParse` in this file, so
                // `mode=ON` parses to `On` because case is ignored.
                int	i	= s.IndexOf ('=');
                if (i >= 0) s   = s.Substring (i + 1);
                if (0 == String.Compare (ToggleState.Off.ToString (), s, true))
                {
                    success			= true;
                    value			= ToggleState.Off;
                }
                if (0 == String.Compare (ToggleState.App.ToString (), s, true))
                {
                    success			= true;
                    value			= ToggleState.App;
                }
                if (0 == String.Compare (ToggleState.On .ToString (), s, true))
                {
                    success			= true;
                    value			= ToggleState.On;
                }

                if (success)
                {
                    result = value;
                    return true;
	            }
	        }
            catch {}

            // Also covers a null `s`, whose exception the empty catch swallows.
            return false;
        }
    }

    /// <summary>
    /// Holds a two-way `QualityPreference`; only `QualityMode` and `PerformanceMode` pass the
    /// setter's switch.
    /// </summary>
    [System.Serializable]
	public sealed class QualityPreferenceSetting : _value_
	{
        /// <summary>
        /// Has no initializer, so a new instance reports the enum's zero value until an accepted
        /// member is set.
        /// </summary>
        QualityPreference _value;
		public QualityPreferenceSetting (_boolean_ dirty) : base (dirty)
		{
			if (dirty == null)
				Services.ReportNullArgumentAndThrowException ("dirty");
			
		}
        public QualityPreferenceSetting () : base ((_boolean_)null)
		{
		}
		public QualityPreferenceSetting (QualityPreferenceSetting old) : base (old)
        {
            _value = old._value;
        }
        public QualityPreference Value
        {
            set
            {
                switch (value)
                {
                case     QualityPreference.QualityMode :
                case     QualityPreference.PerformanceMode :
                    // An unchanged value leaves the dirty flag alone, so reloading the same
                    // preference does not cause a spurious save.
                    if (_value != value)
                    {
                        _value		= value;
                        if (dirty != null)
                            dirty.W	= true;
                    }
                    break;
                }
            }
            get
            {
                return _value;
            }
        }
        public sealed override string ToString ()
        {
            return Value.ToString ();
        }
        public static bool TryParse (string s, out QualityPreference result)
        {
		    // A failed parse leaves `QualityMode`.
		    result		= QualityPreference.QualityMode;

            try
            {
                bool			success		= false;
                QualityPreference	value		= QualityPreference.QualityMode;

                int	i	= s.IndexOf ('=');
                if (i >= 0) s	= s.Substring (i + 1);
                // The whole remaining text must equal a member name; `Quality` alone does not
                // match `QualityMode`.
                if (0 == String.Compare (    QualityPreference.QualityMode     .ToString (), s, true))
                {
                    success			= true;
                    value			= QualityPreference.QualityMode;
                }
                if (0 == String.Compare (    QualityPreference.PerformanceMode     .ToString (), s, true))
                {
                    success			= true;
                    value			= QualityPreference.PerformanceMode;
                }

                if (success)
                {
                    result = value;
                    return true;
	            }
	        }
            catch {}

            return false;
        }
    }

    /// <summary>
    /// Holds an `AppPreference` of `App`, `Performance` or `Quality`, with the same change-only
    /// dirty marking.
    /// </summary>
    [System.Serializable]
    public sealed class AppPreferenceSetting : _value_
	{
        AppPreference _value;
		public AppPreferenceSetting (_boolean_ dirty) : base (dirty)
		{
			if (dirty == null)
				Services.ReportNullArgumentAndThrowException ("dirty");
			
		}
        public AppPreferenceSetting () : base ((_boolean_)null)
		{
		}
		public AppPreferenceSetting (AppPreferenceSetting old) : base (old)
        {
            _value = old._value;
        }
        public AppPreference Value
        {
            set
            {
                switch (value)
                {
                case     AppPreference.App :
                case     AppPreference.Performance    :
                case     AppPreference.Quality :
                    // Each accepted value updates the field only when it differs from the current
                    // one.
                    if (_value != value)
                    {
                        _value		= value;
                        if (dirty != null)
                            dirty.W	= true;
                    }
                    break;
                }
            }
            get
            {
                return _value;
            }
        }
        public sealed override string ToString ()
        {
            return Value.ToString ();
        }
        public static bool TryParse (string s, out AppPreference result)
        {
		    // `App` is the fallback returned with false.
		    result		= AppPreference.App;

            try
            {
                bool			success		= false;
                AppPreference	value		= AppPreference.App;

                int	i	= s.IndexOf ('=');
                if (i >= 0) s	= s.Substring (i + 1);
                if (0 == String.Compare (    AppPreference.App     .ToString (), s, true))
                {
                    success			= true;
                    value			= AppPreference.App;
                }
                if (0 == String.Compare (    AppPreference.Performance     .ToString (), s, true))
                {
                    success			= true;
                    value			= AppPreference.Performance;
                }
                if (0 == String.Compare (    AppPreference.Quality    .ToString (), s, true))
                {
                    success			= true;
                    value			= AppPreference.Quality;
                }

                // Only an exact, case-insensitive name match sets `result`; partial names like
                // `perf` fall through to false.
                if (success)
                {
                    result = value;
                    return true;
	            }
	        }
            catch {}

            return false;
        }
    }

    /// <summary>
    /// Holds a four-way `PrecisionPreference`; unlike most settings here it has an explicit
    /// starting value.
    /// </summary>
    [System.Serializable]
    public sealed class PrecisionPreferenceSetting : _value_
	{
        /// <summary>
        /// Starts at `Quality`, the same value `TryParse` falls back to, so a fresh instance and a
        /// failed parse agree.
        /// </summary>
        PrecisionPreference _value = PrecisionPreference.Quality;
		public PrecisionPreferenceSetting (_boolean_ dirty) : base (dirty)
		{
			if (dirty == null)
				Services.ReportNullArgumentAndThrowException ("dirty");
			
		}
        public PrecisionPreferenceSetting () : base ((_boolean_)null)
		{
		}
		public PrecisionPreferenceSetting (PrecisionPreferenceSetting old) : base (old)
        {
            _value = old._value;
        }
        public PrecisionPreference Value
        {
            set
            {
                switch (value)
                {
                case     PrecisionPreference.HiPerformance :
                case     PrecisionPreference.HiQuality :
                case     PrecisionPreference.Performance    :
                case     PrecisionPreference.Quality :
                    // Same rule as the other setters: only a changed, accepted value marks dirty.
                    if (_value != value)
                    {
                        _value		= value;
                        if (dirty != null)
                            dirty.W	= true;
                    }
                    break;
                }
            }
            get
            {
                return _value;
            }
        }
        public sealed override string ToString ()
        {
            return Value.ToString ();
        }
        public static bool TryParse (string s, out PrecisionPreference result)
        {
		    // Fallback on failure is `Quality`.
		    result		= PrecisionPreference.Quality;

            try
            {
                bool			success		= false;
                PrecisionPreference	value		= PrecisionPreference.Quality;

                int	i	= s.IndexOf ('=');
                if (i >= 0) s	= s.Substring (i + 1);
                // `HiQuality` and `Quality` cannot be confused, because each test compares the
                // whole string, not a prefix.
                if (0 == String.Compare (    PrecisionPreference.HiPerformance     .ToString (), s, true))
                {
                    success			= true;
                    value			= PrecisionPreference.HiPerformance;
                }
                if (0 == String.Compare (    PrecisionPreference.HiQuality     .ToString (), s, true))
                {
                    success			= true;
                    value			= PrecisionPreference.HiQuality;
                }
                if (0 == String.Compare (    PrecisionPreference.Performance     .ToString (), s, true))
                {
                    success			= true;
                    value			= PrecisionPreference.Performance;
                }
                if (0 == String.Compare (    PrecisionPreference.Quality    .ToString (), s, true))
                {
                    success			= true;
                    value			= PrecisionPreference.Quality;
                }

                if (success)
                {
                    result = value;
                    return true;
	            }
	        }
            catch {}

            return false;
        }
    }

    /// <summary>
    /// Holds an `OptimizationToggle` with four accepted states: `Off`, `On`, `AppQuality` and
    /// `AppPerformance`.
    /// </summary>
    [System.Serializable]
    public sealed class OptimizationToggleSetting : _value_
	{
        /// <summary>
        /// Begins at the enum's zero value, as there is no initializer.
        /// </summary>
        OptimizationToggle _value;
		public OptimizationToggleSetting (_boolean_ dirty) : base (dirty)
		{
			if (dirty == null)
				Services.ReportNullArgumentAndThrowException ("dirty");
			
		}
        public OptimizationToggleSetting () : base ((_boolean_)null)
		{
		}
		public OptimizationToggleSetting (OptimizationToggleSetting old) : base (old)
        {
            _value = old._value;
        }
        public OptimizationToggle Value
        {
            set
            {
                switch (value)
                {
                case OptimizationToggle.Off:
                case OptimizationToggle.On:
                case OptimizationToggle.AppQuality:
                case OptimizationToggle.AppPerformance:
                    // Dirty marking follows the same change-only rule.
                    if (_value != value)
                    {
                        _value		= value;
                        if (dirty != null)
                            dirty.W = true;
                    }
                    break;
                }
            }
            get
            {
                return _value;
            }
        }
        public sealed override string ToString ()
        {
            return Value.ToString ();
        }
        public static bool TryParse (string s, out OptimizationToggle result)
        {
		    // `Off` is the fallback for any failure.
		    result		= OptimizationToggle.Off;

            try
            {
                bool			success		= false;
                OptimizationToggle	value		= OptimizationToggle.Off;

                int	i	= s.IndexOf ('=');
                if (i >= 0) s	= s.Substring (i + 1);
                // The tests run in a different order here than in the setter, but since each
                // compares the full name, the order does not change which member is chosen.
                if (0 == String.Compare (OptimizationToggle.AppPerformance     .ToString (), s, true))
                {
                    success			= true;
                    value			= OptimizationToggle.AppPerformance;
                }
                if (0 == String.Compare (    OptimizationToggle.AppQuality     .ToString (), s, true))
                {
                    success			= true;
                    value			= OptimizationToggle.AppQuality;
                }
                if (0 == String.Compare (    OptimizationToggle.Off     .ToString (), s, true))
                {
                    success			= true;
                    value			= OptimizationToggle.Off;
                }
                if (0 == String.Compare (    OptimizationToggle.On    .ToString (), s, true))
                {
                    success			= true;
                    value			= OptimizationToggle.On;
                }

                if (success)
                {
                    result = value;
                    return true;
	            }
	        }
            catch {}

            return false;
        }
    }

    /// <summary>
    /// Holds a two-way `AppToggle`; only `App` and `Off` are accepted.
    /// </summary>
    [System.Serializable]
    public sealed class AppToggleSetting : _value_
    {
        /// <summary>
        /// Starts at `App`, which is also the parse fallback.
        /// </summary>
        AppToggle _value = AppToggle.App;
		public AppToggleSetting (_boolean_ dirty) : base (dirty)
		{
			if (dirty == null)
				Services.ReportNullArgumentAndThrowException ("dirty");
			
		}
        public AppToggleSetting () : base ((_boolean_)null)
		{
		}
		public AppToggleSetting (AppToggleSetting old) : base (old)
        {
            _value = old._value;
        }
        public AppToggle Value
        {
            set
            {
                switch (value)
                {
                case AppToggle.App:
                case AppToggle.Off:
                    // Switching between `App` and `Off` marks dirty; reassigning the current value
                    // does not.
                    if (_value != value)
                    {
                        _value		= value;
                        if (dirty != null)
                            dirty.W = true;
                    }
                    break;
                }
            }
            get
            {
                return _value;
            }
        }
        public sealed override string ToString ()
        {
            return Value.ToString ();
        }
        /// <summary>
        /// Accepts `App` or `Off` in any case, optionally after a `key=` prefix; for example,
        /// `x=off` yields `Off` and true.
        /// </summary>
        public static bool TryParse (string s, out AppToggle result)
        {
		    result		= AppToggle.App;

            try
            {
                bool			success		= false;
                AppToggle	value		= AppToggle.App;

                int	i	= s.IndexOf ('=');
                if (i >= 0) s	= s.Substring (i + 1);
                if (0 == String.Compare (    AppToggle.App     .ToString (), s, true))
                {
                    success			= true;
                    value			= AppToggle.App;
                }
                if (0 == String.Compare (    AppToggle.Off     .ToString (), s, true))
                {
                    success			= true;
                    value			= AppToggle.Off;
                }

                if (success)
                {
                    result = value;
                    return true;
	            }
	        }
            catch {}

            // Returned for unknown text or a swallowed exception, with `result` left at `App`.
            return false;
        }
    }
}
