/*
 * Defines two settings used by the format feature: a string setting that adds nothing to its base,
 * and an integer setting that also holds a lower limit and accepts only values at or above it.
 * Both have the same three constructor forms: fresh under change and update flags, built from a
 * cousin's cells, and a copy of an existing setting. Only the integer setting adds a field of its
 * own, which each form sets along with the base.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared
{
    #region // SPropertySetting concrete classes
    /// <summary>
    /// String setting that forwards straight to SPropertySetting_string; the base takes current_
    /// and default_ out.
    /// </summary>
    [Serializable]
    public sealed class STVFormat_StringControl
        : SPropertySetting_string
    {
        public STVFormat_StringControl(out _string_ current_, out _string_ default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
            : base( out current_, out default_, hasChanges_, hasUpdated_, name_)
        {
        }

        public STVFormat_StringControl(out _string_ current_, out _string_ default_, STVFormat_StringControl cousin_)
            : base( out current_, out default_, cousin_ )
        {
        }

        public STVFormat_StringControl(STVFormat_StringControl old_)
            : base(old_)
        {
        }
    }

    [Serializable]
    public sealed class STVFormat_Control
        : SPropertySetting_int
    {
        /// <summary>
        /// Lower limit. The fresh constructor sets it to 0, and the other two constructors take it
        /// from cousin_ or old_.
        /// </summary>
        _int_ TVFormatPageRestrictedValue;
        public int PageRestrictedValue {get {return TVFormatPageRestrictedValue.W;}}

        public STVFormat_Control(out _int_ current_, out _int_ default_, out _int_ pageRestrictedValue_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
            : base( out current_, out default_, hasChanges_, hasUpdated_, name_ )
        {
            pageRestrictedValue_ = TVFormatPageRestrictedValue = new _int_( hasChanges_ );
            TVFormatPageRestrictedValue.W = 0;
        }

        public STVFormat_Control( out _int_  current_, out _int_  default_, out _int_ pageRestrictedValue_, STVFormat_Control cousin_ )
            : base( out current_, out default_, cousin_ )
        {
            pageRestrictedValue_ = TVFormatPageRestrictedValue = cousin_.TVFormatPageRestrictedValue;
        }

        public STVFormat_Control(STVFormat_Control old_)
            :base(old_)
        {
            TVFormatPageRestrictedValue = new _int_( old_.TVFormatPageRestrictedValue );
        }

        /// <summary>
        /// There is no upper limit: with the starting limit of 0, values 0 and 5000 pass and -1
        /// fails.
        /// </summary>
        protected override bool Validate( int source_ )
        {
            return TVFormatPageRestrictedValue.W <= source_;
        }
    }
    #endregion
}
