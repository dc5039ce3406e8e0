using System;
using System.Security.Permissions;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared
{
	/// <summary> IntegerRangeFeature is suitable for a Feature with
	/// multiple integer type readonly properties of type <see cref="IntegerImmutableProperty"/>
    /// for values e.g. Mininum, Maximum, Now. </summary>
	[Serializable]
	public sealed class IntegerRangeFeature : Feature
	{
	    /// <summary> Name of the Property that holds the Minimum value. </summary>
        public static readonly String PropertyName_Mininum = "Mininum";
	    /// <summary> Name of the Property that holds the Maximum value. </summary>
        public static readonly String PropertyName_Maxinum = "Maxinum";
	    /// <summary> Name of the Property that holds the Feature's Current Value. </summary>
        public static readonly String PropertyName_Now = "Now";
	    /// <summary> Readonly Property that holds the current Minimum value. </summary>
        public readonly IntegerImmutableProperty Min;
	    /// <summary> Readonly Property that holds the current Mximum value. </summary>
        public readonly IntegerImmutableProperty Max;
	    /// <summary> Readonly Property that holds the current Now value. </summary>
        public readonly IntegerImmutableProperty Now;
		/// <summary> Internal Constructor to customize Feature by name.
        /// use this Constructor for Integer Feature for description of range
        /// with minimum & maximum values as well as now to support support range and fine grain changes. </summary>
        /// <param name="hasUpdated"> warn Property when Feature Values change. </param>
        /// <param name="usability"> hide Property when Feature is not usable. </param>
        /// <param name="currentMinValue"> Integer min value by non-valid character. </param>
        /// <param name="currentMaxValue"> Integer max value by non-valid character. </param>
        /// <param name="currentNowValue"> Integer now value by non-valid character. </param>
        /// <param name="myName"> Feature identification. </param>
        /// <param name="persistenceName"> Profile persistent ID. </param>
        /// <throws> AdlException Thrown if encapsulated API fails. </throws>
		internal IntegerRangeFeature
            (
                Tracking                       hasUpdated,
                out Secured<Usability,Value_Usability> usability, 
                out Secured<Int32,Value_int>           currentMinValue, 
                out Secured<Int32,Value_int>           currentMaxValue, 
                out Secured<Int32,Value_int>           currentNowValue, 
                string                         myName,
                string                         persistenceName
            )
		 : base (myName, SOverDrive5.AspectName, hasUpdated, out usability)
		{
	        // The persistent ID is set before the three properties are built, so the profile key
	        // is in place first.
	        this.PersistentID = persistenceName;
			// Each of the three properties is named by the public name constants, so callers can
			// match properties by those same strings.
			this.Min = new IntegerImmutableProperty(hasUpdated, out currentMinValue, PropertyName_Mininum);
			// All three properties share the one update hook, so a refresh of any of them reports
			// through the same tracking object.
			this.Max = new IntegerImmutableProperty(hasUpdated, out currentMaxValue, PropertyName_Maxinum);
			// Now is built last, but its value is not checked here against Min or Max; the range
			// rule is left to whoever fills the handles.
			this.Now = new IntegerImmutableProperty(hasUpdated, out currentNowValue, PropertyName_Now);
		    // The order Min, Max, Now in this array is kept the same in all three constructors, so
		    // index 0, 1 and 2 always mean the same property.
		    base.Immutables = new IImmutable[3]{ this.Min, this.Max, this.Now };
            // Profiles query the range and the current value live rather than storing them.
            ProfileControlling_ = ProfileControllingOptions.DoNotSaveOrRestore;
		}

		/// <summary> Internal Cloning constructor given another IntegerRangeFeature. </summary>
        /// <param name="cousin"> another IntegerRangeFeature. </param>
        /// <param name="usability"> hide Property when Feature is not usable. </param>
        /// <param name="currentMinValue"> current current Min value. </param>
        /// <param name="currentMaxValue"> current current Max value. </param>
        /// <param name="currentNowValue"> current current Now value. </param>
        /// <throws> AdlException Thrown if encapsulated API fails. </throws>
        internal IntegerRangeFeature
			(
				IntegerRangeFeature                     cousin,
				out Secured<Usability,Value_Usability>  usability, 
				out Secured<Int32,Value_int>            currentMinValue, 
				out Secured<Int32,Value_int>            currentMaxValue, 
				out Secured<Int32,Value_int>            currentNowValue
			)
		 : base (cousin, out usability)
		{
		    // Each part of the range is cloned from its own counterpart in the cousin and gets a
		    // fresh handle.
		    this.Min = new IntegerImmutableProperty(cousin.Min, out currentMinValue);
		    this.Max = new IntegerImmutableProperty(cousin.Max, out currentMaxValue);
		    this.Now = new IntegerImmutableProperty(cousin.Now, out currentNowValue);
		    // The same Min, Max, Now order is kept as in the building constructor.
		    base.Immutables = new IImmutable[3]{this.Min, this.Max, this.Now};
            // The clone keeps the same live-query profile setting as a freshly built feature.
            ProfileControlling_ = ProfileControllingOptions.DoNotSaveOrRestore;
		}

		/// <summary> Internal Copy constructor given another IntegerRangeFeature. </summary>
        /// <param name="old"> another IntegerRangeFeature. </param>
        /// <throws> AdlException Thrown if encapsulated API fails. </throws>
		internal IntegerRangeFeature (IntegerRangeFeature old) : base (old)
		{
		    // The three parts are copied one by one, so the copy shares no property object with
		    // the source.
		    this.Min = new IntegerImmutableProperty(old.Min);
		    this.Max = new IntegerImmutableProperty(old.Max);
		    this.Now = new IntegerImmutableProperty(old.Now);
		    // The same Min, Max, Now order is kept as in the other two constructors.
		    base.Immutables = new IImmutable[3]{ this.Min, this.Max, this.Now };
			// The copy keeps the same live-query profile setting as a freshly built feature.
			ProfileControlling_ = ProfileControllingOptions.DoNotSaveOrRestore;
		}
	}
}
