/*
 * Defines an integer color vibrance setting on the Writeable base, which holds its current and
 * default values, with a range of 1 to 100 in steps of 1. The first constructor creates new
 * Secured holders for the minimum, maximum and step, ties them to the same change tracker and
 * hands them back through out parameters. The cousin and copy constructors take these holders from
 * an existing control instead of creating new ones.
 */
using System;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    /// <summary>
    /// Secured tuple defining a Color Vibrance Control item implemented by internal Writeable class
    /// </summary>
    [Serializable]
    public sealed class SColorVibrance_Control : Foundation.Writeable<int, Foundation.Value_int>
    {
        #region Constants

        /// <summary>
        /// Constants seed the range holders only in the first constructor; the other constructors
        /// take whatever the source control holds.
        /// </summary>
        private const int VAL_MIN = 1;
        private const int VAL_MAX = 100;
        private const int VAL_STEP = 1;

        #endregion Constants

        #region Property extensions
        /// <summary>
        /// Each property reads the holder's Value and then its inner Value, so it relies on a
        /// constructor having assigned the field; all three constructors assign it.
        /// </summary>
        public int valMAX { get { return this._valueMAX.Value.Value; } }
        public int valMIN { get { return this._valueMIN.Value.Value; } }
        public int valSTEP { get { return this._valueSTEP.Value.Value; } }
        #endregion Property extensions

        #region Constructors

        public SColorVibrance_Control(out Foundation.Secured<int, Foundation.Value_int> currentValue, out Foundation.Secured<int, Foundation.Value_int> defaultValue, out Foundation.Secured<int, Foundation.Value_int> colorVibranceMinValue, out Foundation.Secured<int, Foundation.Value_int> colorVibranceMaxValue, out Foundation.Secured<int, Foundation.Value_int> colorVibranceStep, Foundation.Tracking hasChanges, Foundation.Tracking hasUpdated, String nameControl)
           : base(nameControl, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
            // The same new holder goes to the field and to the out parameter, so the caller and
            // this control refer to one holder; SetValue then stores the constant.
            this._valueMIN = colorVibranceMinValue = new Foundation.Secured<int, Foundation.Value_int>(hasChanges); ;
            this._valueMIN.SetValue(SColorVibrance_Control.VAL_MIN);
            this._valueMAX = colorVibranceMaxValue = new Foundation.Secured<int, Foundation.Value_int>(hasChanges); ;
            this._valueMAX.SetValue(SColorVibrance_Control.VAL_MAX);
            this._valueSTEP = colorVibranceStep = new Foundation.Secured<int, Foundation.Value_int>(hasChanges); ;
            this._valueSTEP.SetValue(SColorVibrance_Control.VAL_STEP);
        }

        public SColorVibrance_Control(out Foundation.Secured<int, Foundation.Value_int> currentValue, out Foundation.Secured<int, Foundation.Value_int> defaultValue, out Foundation.Secured<int, Foundation.Value_int> colorVibranceMinValue, out Foundation.Secured<int, Foundation.Value_int> colorVibranceMaxValue, out Foundation.Secured<int, Foundation.Value_int> colorVibranceStep, SColorVibrance_Control cousin)
           : base(cousin, out currentValue, out defaultValue)
        {
            // Reuses cousin's range holders rather than creating new ones and returns those same
            // holders through the out parameters.
            this._valueMIN = colorVibranceMinValue = cousin._valueMIN;
            this._valueMAX = colorVibranceMaxValue = cousin._valueMAX;
            this._valueSTEP = colorVibranceStep = cousin._valueSTEP;
        }

        /// <summary>
        /// Copies the range fields from old alongside the base copy, without touching any out
        /// parameters.
        /// </summary>
        public SColorVibrance_Control(SColorVibrance_Control old)
            : base(old)
        {
            this._valueMIN = old._valueMIN;
            this._valueMAX = old._valueMAX;
            this._valueSTEP = old._valueSTEP;
        }
        #endregion Constructors

        #region Overrides

        /// <summary>
        /// The decision is left to Value_int.TryValidate, so the rules for an acceptable value come
        /// from that type.
        /// </summary>
        protected override bool Validate(int value) { return Foundation.Value_int.TryValidate(value); }

        /// <summary>
        /// Assigned in every constructor and read only by the three properties above.
        /// </summary>
        private Foundation.Secured<int, Foundation.Value_int> _valueMAX;
        private Foundation.Secured<int, Foundation.Value_int> _valueMIN;
        private Foundation.Secured<int, Foundation.Value_int> _valueSTEP;


        #endregion Overrides
    }
}
