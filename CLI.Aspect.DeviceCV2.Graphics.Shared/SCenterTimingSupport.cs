/*
 * Models one on/off feature as an SFeature whose only child property is an SSwitch_Control named
 * by FeatureName. Each of the three constructors builds that control and then sets _SProperties to
 * a one-element array holding it.
 */
using System;


using VELVIVEX.CLI.Foundation;


namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Shared
{
	[Serializable]
    public sealed class SCenterTimingSupport : SFeature
    {
        // const values
        public static readonly string	FeatureName = @"Center Timing Support";

        // children
        public readonly SSwitch_Control	Control;


        public SCenterTimingSupport(out _bool_ current_, out _bool_ default_, out _Usability_ usability_, _boolean_ hasChanges_, _boolean_ hasUpdated_)
        : base(FeatureName, out usability_, hasChanges_, hasUpdated_)
        {
            // Passing current_ and default_ on as out arguments lets the control assign them,
            // which C# requires before this constructor returns; usability_ is assigned through
            // the base call.
            Control	= new SSwitch_Control (out current_, out default_, hasChanges_, hasUpdated_, FeatureName);
            _SProperties		= new SProperty[]{
																			 Control
                                                                         };
        }
        public SCenterTimingSupport(out _bool_ current_, out _bool_ default_, out _Usability_ usability_, SCenterTimingSupport cousin_)
		: base(out usability_, cousin_)
        {
			Control = new SSwitch_Control(out current_, out default_, cousin_.Control);
			_SProperties = new SProperty[]{
																			  Control
                                                                          };
        }
        public SCenterTimingSupport(SCenterTimingSupport old_)
        : base(old_)
        {
            Control = new SSwitch_Control(old_.Control);
            // The array is built anew so it refers to this instance's Control rather than the one
            // in old_.
            _SProperties = new SProperty[]{
																			  Control
                                                                          };
        }
	}
}
