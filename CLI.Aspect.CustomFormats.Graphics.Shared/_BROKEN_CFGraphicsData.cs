/*
 * Keeps lists of custom display modes and exposes them as a feature setting with current, default,
 * requested and client copies. CustomFormatsList stores DisplayCustomizedMode entries in an
 * ArrayList and copies them entry by entry. The underscore wrapper classes each hold one value
 * plus an optional _boolean_ flag, which is raised when a differing value is assigned.
 * SPropertySetting_CustomFormatsList links four lists: Current and Default report into HasUpdated,
 * Requested reports into HasChanges, and Client is a staging list that the Value setter commits
 * into Requested. SCustomFormats builds one such control and registers it as its single property,
 * next to lists of supported base formats and fixed size and refresh limits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;


namespace VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared
{	
	//  
	//  Custom Format List
	//  

	[Serializable]
    public	sealed class _DisplayCustomizedMode_ : _value_
	{
        /// <summary>
        /// Non-null after every constructor. The W setter copies into this object rather than
        /// replacing it, so a reference taken from the getter keeps showing later assignments.
        /// </summary>
        DisplayCustomizedMode _W;

		public _DisplayCustomizedMode_( _boolean_ dirty_ )
            : base( dirty_ )
        {
            // The check reads the inherited dirty member after base(dirty_) has run. Callers that
            // need no change tracking use the parameterless constructor instead.
            if ( dirty == null ) Services.ReportNullArgumentAndThrowException( "dirty" );

            _W = new DisplayCustomizedMode();
        }

        /// <summary>
        /// Passes a null flag, so assignments through W still change the value but mark nothing
        /// dirty.
        /// </summary>
        public _DisplayCustomizedMode_()
            : base( (_boolean_)null )
		{
            _W = new DisplayCustomizedMode();
		}

		public _DisplayCustomizedMode_( _DisplayCustomizedMode_ old_ )
			: base( old_ )
		{
            // A new DisplayCustomizedMode is built from old_.W rather than holding old_.W itself.
            _W = new DisplayCustomizedMode( old_.W );
		}

		public DisplayCustomizedMode W
		{
			get
			{
				return _W;
			}
			set
			{
                // Equal values are skipped entirely, so reassigning the same mode leaves the flag
                // as it was; a differing value is copied into the existing _W before the flag is
                // raised.
                if ( _W.Equals( value ) == false )
                {
                    _W.CloneInfo( value );

                    if ( dirty != null ) dirty.W = true;
                }
			}
		}

		public sealed override string ToString()
		{
			return W.ToString();
		}
	}

    [Serializable]
    public sealed class CustomFormatsList
    {
        /// <summary>
        /// Untyped list; each add path stores a DisplayCustomizedMode, and every read relies on
        /// that when it casts.
        /// </summary>
        private ArrayList modeList;
        public int Count
        {
            get
            {
                return modeList.Count;
            }
        }
        /// <summary>
        /// Read-only indexer; an out-of-range index throws ApplicationException through
        /// GetFormatAt.
        /// </summary>
        public DisplayCustomizedMode this[int index_]
        {
            get
            {
                return GetFormatAt(index_);
            }
        }

        public CustomFormatsList()
        {
            modeList = new ArrayList();
        }

        public CustomFormatsList(CustomFormatsList customFormatsList_)
        {
            // The new list gets its own ArrayList with copied entries. Adding, removing or
            // clearing on either list does not show up in the other.
            modeList = new ArrayList();
            Copy(customFormatsList_);
        }

        //  this might be inefficient
        public void Copy(CustomFormatsList atl_)
        {
            // Clearing first makes this a replacement, not an append. Capacity is set only after
            // Clear, when Count is zero, so it can never fall below Count, and the loop then adds
            // without regrowing the array.
            this.modeList.Clear();
            this.modeList.Capacity = atl_.modeList.Count;

            for (int i = 0; i < atl_.modeList.Count; ++i)
            {
                DisplayCustomizedMode custMode = (DisplayCustomizedMode)atl_.modeList[i];
                // Each entry is rebuilt from its width, height, base width, base height, refresh
                // rate and mode flag, so this list gets new mode objects instead of the source's
                // references.
                DisplayCustomizedMode newMode = new DisplayCustomizedMode( custMode.modeWidth, custMode.modeHeight, custMode.baseModeWidth, custMode.baseModeHeight, custMode.RefreshRate, custMode.ModeFlag );
                this.modeList.Add(newMode);
            }
        }

        //  this might be inefficient
        public void CloneInfo(CustomFormatsList atl_)
        {
            // Same steps as Copy; the _CustomFormatsList_ W setter and the Client setter go
            // through this method.
            this.modeList.Clear();
            this.modeList.Capacity = atl_.modeList.Count;

            for (int i = 0; i < atl_.modeList.Count; ++i)
            {
                DisplayCustomizedMode custMode = (DisplayCustomizedMode)atl_.modeList[i];
                DisplayCustomizedMode newMode = new DisplayCustomizedMode( custMode.modeWidth, custMode.modeHeight, custMode.baseModeWidth, custMode.baseModeHeight, custMode.RefreshRate, custMode.ModeFlag );
                this.modeList.Add(newMode);
            }
        }

        public override bool Equals(object obj_)
        {
            // Requires an exact type match; because the class is sealed, this rejects only objects
            // of other types.
            if ( obj_.GetType() != typeof( CustomFormatsList ) )
                return false;

            CustomFormatsList other = obj_ as CustomFormatsList;
            // Lists of different lengths are unequal without looking at entries; for two empty
            // lists the loop never runs and the result is true.
            if ( other.modeList.Count != this.modeList.Count ) return false;

            bool IsSameList = other.modeList.Count == this.modeList.Count;
            // Stops at the first differing pair, and order counts: the same modes in a different
            // order compare unequal. Pairs are compared with the == operator of
            // DisplayCustomizedMode, not with Equals.
            for ( int i = 0; i < other.modeList.Count && IsSameList != false; ++i )
            {
                DisplayCustomizedMode otherMode = (DisplayCustomizedMode)other.modeList[i];
                DisplayCustomizedMode thisMode = (DisplayCustomizedMode)this.modeList[i];
                IsSameList = (otherMode) == (thisMode);
            }

            return IsSameList;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Delegates to Equals on the left operand, so == and != on these lists compare contents
        /// element by element rather than references.
        /// </summary>
        public static bool operator ==( CustomFormatsList scfl1_, CustomFormatsList scfl2_)
        {
            return scfl1_.Equals( scfl2_ );
        }

        public static bool operator != ( CustomFormatsList scfl1_, CustomFormatsList scfl2_)
        {
            return scfl1_.Equals( scfl2_ ) == false;
        }

        public void AddFormat( DisplayCustomizedMode mode_ )
        {
            // ArrayList.Contains judges duplicates through the mode's Equals; a duplicate is
            // silently ignored, so adding the same mode twice leaves Count unchanged.
            if ( modeList.Contains( mode_ ) == false )
            {
                modeList.Add( mode_ );
            }
        }

        public void RemoveFormatAt( int index_ )
        {
            // An out-of-range index is ignored rather than throwing, unlike GetFormatAt.
            if ( 0 <= index_ && index_ < modeList.Count )
            {
                modeList.RemoveAt( index_ );
            }
        }

        public void RemoveFormat( DisplayCustomizedMode mode_ )
        {
            // Remove deletes only the first matching entry.
            if ( modeList.Contains( mode_ ) )
            {
                modeList.Remove( mode_ );
            }
        }

        public void RemoveAll()
        {
            modeList.Clear();
        }

        public DisplayCustomizedMode GetFormatAt( int index_ )
        {
            // Valid indexes run from 0 to Count-1; with an empty list Count-1 is -1, so every
            // index throws.
            if ( index_ < 0 || index_ > modeList.Count-1 ) 
            {
                throw new ApplicationException( "Index is out of the boundary of the array" );
            }
            return (DisplayCustomizedMode)modeList[index_];
        }

        public bool ContainsFormat( DisplayCustomizedMode mode_ )
        {
            return modeList.Contains( mode_ );
        }

        public bool ContainsFormat( DisplayCustomizedMode mode_, ref int formatIndex_ )
        {
            // formatIndex_ is always overwritten: it receives the first matching position, or -1
            // when the mode is absent, in which case the method returns false.
            formatIndex_ = modeList.IndexOf( mode_ );
            return formatIndex_ >= 0;
        }

    }

    [Serializable]
    public sealed class _CustomFormatsList_ : _value_
    {
        /// <summary>
        /// Non-null after every constructor; the W setter copies entries into this list instead of
        /// replacing it.
        /// </summary>
        CustomFormatsList _W;

        public _CustomFormatsList_( _boolean_ dirty_ )
            : base( dirty_ )
        {
            if ( dirty == null ) Services.ReportNullArgumentAndThrowException( "dirty" );

            _W = new CustomFormatsList();
        }

        public _CustomFormatsList_()
            : base( (_boolean_)null )
		{
            _W = new CustomFormatsList();
		}

        public _CustomFormatsList_(_CustomFormatsList_ old_)
            : base( old_ )
		{
            // This relies on the copying CustomFormatsList constructor, so the copy wraps its own
            // underlying ArrayList.
            _W = new CustomFormatsList( old_.W );
		}

        public CustomFormatsList W
		{
			get
			{
				return _W;
			}
			set
			{
                // Compares by content through CustomFormatsList.Equals, so an equal list leaves
                // the flag alone. A different list is copied entry by entry into _W, which keeps
                // the caller's list separate from this one.
                if ( _W.Equals( value ) == false )
                {
                    _W.CloneInfo( value );

                    if ( dirty != null ) dirty.W = true;
                }
			}
		}

		public sealed override string ToString()
		{
			// CustomFormatsList does not override ToString, so this yields the object's default
			// text, the type name, not the entries.
			return W.ToString();
		}
	}

	[Serializable]
    public abstract class SPropertySetting_CustomFormatsList : SProperty
	{
        /// <summary>
        /// _Current and _Default are handed out through the out parameters so that the owner can
        /// write them; this class itself only reads them.
        /// </summary>
        _CustomFormatsList_ _Current;
		_CustomFormatsList_ _Default;

        /// <summary>
        /// Staging list with no wrapper, so writing it raises no flag; the Value setter copies it
        /// into Requested.
        /// </summary>
        CustomFormatsList _Client;
        _CustomFormatsList_ _Requested;

        protected SPropertySetting_CustomFormatsList( out _CustomFormatsList_ current_, out _CustomFormatsList_ default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_ )
            : base( name_, hasChanges_, hasUpdated_ )
        {
            // Current and Default report into HasUpdated while Requested reports into HasChanges.
            // A new request therefore marks pending changes, and a new current or default value
            // marks an update.
            _Current = new _CustomFormatsList_( HasUpdated );
            current_ = _Current;

            _Default = new _CustomFormatsList_( HasUpdated );
            default_ = _Default;

            _Requested = new _CustomFormatsList_( HasChanges );

            _Client = new CustomFormatsList();
        }

        protected SPropertySetting_CustomFormatsList( out _CustomFormatsList_ current_, out _CustomFormatsList_ default_, SPropertySetting_CustomFormatsList cousin_ )
            : base( cousin_, true )
        {
            // The cousin shares the same three wrapper objects, so a value written through either
            // instance is seen by both and raises the same flags; only the Client list is
            // separate.
            _Current = cousin_._Current;
            current_ = _Current;

            _Default = cousin_._Default;
            default_ = _Default;

            _Requested = cousin_._Requested;

            _Client = new CustomFormatsList();
        }

        protected SPropertySetting_CustomFormatsList( SPropertySetting_CustomFormatsList old_ )
			: base( old_, false )
		{
            // The copy constructor gives each wrapper its own new object. Those wrappers hold
            // their own lists through the copying CustomFormatsList constructor.
            _Current = new _CustomFormatsList_( old_._Current );

            _Default = new _CustomFormatsList_( old_._Default );

            _Requested = new _CustomFormatsList_( old_._Requested );

            _Client = new CustomFormatsList();
        }

        /// <summary>
        /// The base version accepts every list. An override that returns false makes the Client and
        /// Requested setters drop the assignment without any error.
        /// </summary>
        protected virtual bool Validate(CustomFormatsList Source)
        {
            return true;
        }

        public virtual CustomFormatsList Current
        {
            get
            {
                return _Current.W;
            }
		}

		public virtual CustomFormatsList Default
		{
			get
			{
				return _Default.W;
			}
		}

        public virtual CustomFormatsList Client
        {
            get
            {
                return _Client;
            }
            set
            {
                // Validate sees the caller's list; when it passes, the entries are copied into the
                // existing _Client, so the getter keeps returning the same object.
                if (Validate(value))
                {
                    _Client.CloneInfo(value);
                }
            }
        }

        public virtual CustomFormatsList Requested
        {
            get
            {
                return _Requested.W;
            }
            set
            {
                if ( Validate(value) )
                {
                    // Goes through the wrapper setter, which copies the list and raises HasChanges
                    // only when it differs from the current request.
                    _Requested.W = value;
                }
            }
        }

        public override bool UnApplied()
		{
			  // Uses the content-comparing != operator: true while the requested list differs from
			  // the current one in length, order or any entry.
			  return Current != Requested;
		}

		public override bool AtDefault()
		{
			return Default == Requested;
		}

		public override string Value
		{
            get
            {
                return Requested.ToString();
            }
            set
            {
                // The assigned string is not parsed. Setting Value commits the staged Client list
                // into Requested, and a list refused by Validate leaves Requested unchanged.
                try
                {
                    Requested = Client;
                }
                catch(Exception e)
                {
                    // Any exception from the commit is caught here and handed to
                    // Services.Exception.
                    Services.Exception( e );
                }
            }
			
		}
	}

	/// <summary>
	/// Concrete sealed form of the setting; each constructor passes its arguments unchanged to the
	/// matching base constructor.
	/// </summary>
	[Serializable]
    public sealed class SCustomFormatsList_Control : SPropertySetting_CustomFormatsList
	{
        internal SCustomFormatsList_Control(out _CustomFormatsList_ current_, out _CustomFormatsList_ default_,
            _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
            : base(out current_, out default_, hasChanges_, hasUpdated_, name_)
		{
		}
       
        internal SCustomFormatsList_Control(out _CustomFormatsList_ current_, out _CustomFormatsList_ default_, SCustomFormatsList_Control cousin_)
            : base(out current_, out default_, cousin_)
		{
		}

        internal SCustomFormatsList_Control(SCustomFormatsList_Control old_)
            : base(old_)
		{
		}
    }

    /// <summary>
    /// CustomFormats contains information specific to Custom Formats and properties.
	/// </summary>
	[Serializable]
    public sealed class SCustomFormats : SFeature
	{
        public readonly SCustomFormatsList_Control Control;

        /// <summary>
        /// Created empty by the first constructor; this class never adds entries to either list.
        /// </summary>
        public readonly CustomFormatsList SupportedCustomBaseFormats;
        public readonly CustomFormatsList SupportedOptimizedCustomBaseFormats;
        /// <summary>
        /// These limits are readonly instance fields rather than constants, so every SCustomFormats
        /// instance carries its own copy with the same values.
        /// </summary>
        public readonly int MAX_ALLOWED_CUSTOMIZED_MODES = 10;
        public readonly int MIN_WIDTH_720p = 800;
        public readonly int MIN_HEIGHT_720p = 600;
        public readonly int MIN_WIDTH_1080i = 1280;
        public readonly int MIN_HEIGHT_1080i = 720;
        public readonly int MIN_WIDTH_1080p = 1280;
        public readonly int MIN_HEIGHT_1080p = 720;

        public readonly int VALID_BASE_MODE_WIDTH_720p = 1280;
        public readonly int VALID_BASE_MODE_HEIGHT_720p = 720;
        public readonly int VALID_CV_OPTIMIZED_MODE_WIDTH_720p = 1152; //  1280 * .90 , 720*.90
        public readonly int VALID_CV_OPTIMIZED_MODE_HEIGHT_720p = 648;
        public readonly int VALID_REFRESH_RATE_720p60 = 60;
        public readonly int VALID_REFRESH_RATE_720p50 = 50;

        public readonly int VALID_BASE_MODE_WIDTH_1080i = 1920;
        public readonly int VALID_BASE_MODE_HEIGHT_1080i = 1080;
        public readonly int VALID_CV_OPTIMIZED_MODE_WIDTH_1080i = 1776;
        public readonly int VALID_CV_OPTIMIZED_MODE_HEIGHT_1080i = 1000;
        public readonly int VALID_REFRESH_RATE_1080i30 = 30;
        public readonly int VALID_REFRESH_RATE_1080i25 = 25;

        public readonly int VALID_BASE_MODE_WIDTH_1080p = 1920;
        public readonly int VALID_BASE_MODE_HEIGHT_1080p = 1080;
        public readonly int VALID_REFRESH_RATE_1080p60 = 60;

        ////    FIELDS
        public bool AddModeAvailable = true;

        /// 
        ///	FeatureName
        /// 
        public static readonly string FeatureName = "CustomFormats";

        /// <summary>
        /// current_ and default_ come back as the control's Current and Default wrappers, so the
        /// caller can set the values that those properties report.
        /// </summary>
        public SCustomFormats(out _CustomFormatsList_ current_, out _CustomFormatsList_ default_,
            out _Usability_ usability_,
            _boolean_ hasChanges_, _boolean_ hasUpdated_)
            : base(FeatureName, out usability_, hasChanges_, hasUpdated_)
        {
            SupportedCustomBaseFormats = new CustomFormatsList();
            SupportedOptimizedCustomBaseFormats = new CustomFormatsList();

            Control = new SCustomFormatsList_Control(out current_, out default_, hasChanges_, hasUpdated_, FeatureName);

            // Control is the single property registered with the feature.
            _SProperties = new SProperty[] { Control };
        }

        public SCustomFormats(out _CustomFormatsList_ current_, out _CustomFormatsList_ default_,
            out _Usability_ usability_, SCustomFormats cousin_)
            : base(out usability_, cousin_)
        {
            // Shares the cousin's supported-format lists by reference, just as the new control
            // shares the cousin's wrappers, so changes made through either feature show in both.
            SupportedCustomBaseFormats = cousin_.SupportedCustomBaseFormats;
            SupportedOptimizedCustomBaseFormats = cousin_.SupportedOptimizedCustomBaseFormats;

            Control = new SCustomFormatsList_Control(out current_, out default_, cousin_.Control);

            _SProperties = new SProperty[] { Control };
        }

        /// <summary>
        /// Creates this feature as a copy of the original.
        /// </summary>
        /// <param name="old_">The previous instance.</param>
        public SCustomFormats(SCustomFormats old_)
            : base(old_)
        {
            // Each list here is new and filled through Copy, and the control is built with its
            // copy constructor, so this feature is independent of old_.
            SupportedCustomBaseFormats = new CustomFormatsList();
            SupportedCustomBaseFormats.Copy(old_.SupportedCustomBaseFormats);

            SupportedOptimizedCustomBaseFormats = new CustomFormatsList();
            SupportedOptimizedCustomBaseFormats.Copy(old_.SupportedOptimizedCustomBaseFormats);

            Control = new SCustomFormatsList_Control(old_.Control);

            _SProperties = new SProperty[] { Control };
        }
    }
}
