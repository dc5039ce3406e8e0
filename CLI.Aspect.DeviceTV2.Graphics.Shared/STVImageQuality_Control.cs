/*
 * Extends the base integer setting with a range, a step and an adjustable flag, and accepts a
 * value only when it lies within the range. The fresh constructor sets the limits to -100 through
 * 100, step 1, not adjustable. The cousin constructor takes the cousin's cells, and the copy
 * constructor wraps copies of old_'s.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared
{
    #region // SPropertySetting concrete classes

    [Serializable]
    public sealed class STVImageQuality_Control
        : SPropertySetting_int
    {
        /// <summary>
        /// The bounds and step are wrapper cells rather than plain ints, so the out parameters can
        /// hand them to the caller. The getters below read .W.
        /// </summary>
        _int_ _TVMaxValue, _TVMinValue, _Step;
        _bool_ _Adjustable;

        public int MaxValue { get { return _TVMaxValue.W; } }

        public int MinValue { get { return _TVMinValue.W; } }

        public int StepValue { get { return _Step.W; } }

        public bool Adjustable { get { return _Adjustable.W; } }

        public STVImageQuality_Control( out _int_ current_, out _int_ default_, out _int_ maxValue_, out _int_ minValue_, out _int_ step_, out _bool_ adjustable_, _boolean_ hasChanges_, _boolean_ hasUpdated_,string name_)
            : base(out current_, out default_, hasChanges_, hasUpdated_, name_)
        {
            maxValue_ = _TVMaxValue = new _int_( hasChanges_ );
            _TVMaxValue.W = 100;
            minValue_ = _TVMinValue = new _int_( hasChanges_ );
            _TVMinValue.W = -100;
            step_ = _Step = new _int_( hasChanges_ );
            _Step.W = 1;
            adjustable_ = _Adjustable = new _bool_( hasChanges_ );
            _Adjustable.W = false;
        }

        public STVImageQuality_Control( out _int_ current_, out _int_ default_, out _int_ maxValue_, out _int_ minValue_, out _int_ step_, out _bool_ adjustable_, STVImageQuality_Control cousin_)
            : base( out current_, out default_, cousin_)
        {
            maxValue_ =	  _TVMaxValue = cousin_._TVMaxValue;
            minValue_ =	  _TVMinValue = cousin_._TVMinValue;
            step_     =	  _Step       = cousin_._Step;
            adjustable_ = _Adjustable = cousin_._Adjustable;
        }

        public STVImageQuality_Control(STVImageQuality_Control old_)
            : base(old_)
        {
            _TVMaxValue = new _int_(old_._TVMaxValue);
            _TVMinValue = new _int_(old_._TVMinValue);
            _Step = new _int_(old_._Step);
            _Adjustable = new _bool_(old_._Adjustable);
        }
        /// <summary>
        /// Both ends are inclusive: with the starting limits, -100 and 100 pass, while 101 and -101
        /// fail. The step isn't checked, so any integer in the range is accepted.
        /// </summary>
        protected override bool Validate(int Source)
        {
            return _TVMinValue.W <= Source && Source <= _TVMaxValue.W;
        }
    }
    #endregion
}
