/*
 * Stores a float setting's minimum, maximum, step and adjustable flag alongside the base current
 * and default values, and accepts a value only if it lies within the min–max range. The
 * constructors either create new fields, reuse a cousin's fields, or copy an old instance's.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    [Serializable]
	public sealed class SMMVideo_Control : SPropertySetting_float
	{
		_float_ min;
		_float_ max;
		_float_ step;
        _bool_ adjustable;

		public float MinValue { get { return ( min.W ); } }
		public float MaxValue { get { return (max.W); } }
		public float Step { get { return (step.W); } }
        public bool Adjustable { get { return (adjustable.W); } }

        /// <summary>
        /// Creates new min, max, step and adjustable fields and returns each through its out
        /// parameter, so the caller keeps a handle to the instance's own fields.
        /// </summary>
        public SMMVideo_Control(out _float_ current_, out _float_ default_,
			out _float_ minValue_, out _float_ maxValue_,
            out _float_ step_, out _bool_ adjustable_,
			_boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
            : base(out current_, out default_, hasChanges_, hasUpdated_, name_)
		{
			minValue_ = min	= new _float_();
			maxValue_ = max = new _float_();
			step_ = step		= new _float_();
            adjustable_ = adjustable    = new _bool_();
        }

        /// <summary>
        /// Reuses the cousin's min, max, step and adjustable fields instead of creating new ones,
        /// and passes them out to the caller.
        /// </summary>
        public SMMVideo_Control(out _float_ current_, out _float_ default_,
			out _float_ minValue_, out _float_ maxValue_,
            out _float_ step_, out _bool_ adjustable_,
            SMMVideo_Control cousin)
            : base(out current_, out default_, cousin)
		{
			minValue_ = min = cousin.min;
			maxValue_ = max = cousin.max;
			step_ = step	= cousin.step;
            adjustable_ = adjustable = cousin.adjustable;
        }

        /// <summary>
        /// Builds new fields from the old instance's fields, unlike the cousin constructor, which
        /// reuses them.
        /// </summary>
        public SMMVideo_Control(SMMVideo_Control old) : base(old)
        {
            min = new _float_(old.min);
            max = new _float_(old.max);
            step = new _float_(old.step);
            adjustable = new _bool_(old.adjustable);
        }

        /// <summary>
        /// Both bounds are inclusive: with min 0 and max 10, the values 0 and 10 pass and 10.5
        /// fails.
        /// </summary>
        protected override bool Validate(float Source)
		{
			return (Source >= min.W && Source <= max.W);
		}
	}
}
