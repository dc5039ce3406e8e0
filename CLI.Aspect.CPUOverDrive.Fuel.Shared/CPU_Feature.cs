/*
 * Groups three read-only double readings, frequency, multiplier and voltage, into one Feature.
 * Each constructor creates its own three DoubleImmutableProperty instances and then lists them in
 * Immutables in a fixed order. The fresh and cousin constructors pass Secured handles back through
 * out parameters, one for usability and one per reading. In the fresh constructor all three
 * readings share the single hasUpdated tracker given to the feature.
 */
namespace VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Shared {
    using System;

    using VELVIVEX.CLI.Foundation;

    [Serializable]
    public sealed class CPU_Feature : Feature {
        /// <summary>
        /// Each static name string becomes the name of the matching property in the fresh
        /// constructor.
        /// </summary>
        public static readonly   string PropertyName_CurrentFrequency = "CurrentFrequency";
        public readonly DoubleImmutableProperty CurrentFrequency;

        public static readonly   string PropertyName_CurrentMultiplier = "CurrentMultiplier";
        public readonly DoubleImmutableProperty CurrentMultiplier;                
                
        public static readonly   string PropertyName_CurrentVoltage = "CurrentVoltage";
        public readonly DoubleImmutableProperty CurrentVoltage;                

        /// <summary>
        /// The out handles are passed straight into the property constructors, which assign them,
        /// so each is set before this constructor returns.
        /// </summary>
        internal CPU_Feature(Tracking hasUpdated,
            out Secured<Usability, Value_Usability> usability,
            out Secured<double, Value_double> currentFreqValue,
            out Secured<double, Value_double> currentMultiplierValue,
            out Secured<double, Value_double> currentVolValue,
            String MyName) : base(MyName, hasUpdated, out usability) {
                CurrentFrequency = new DoubleImmutableProperty(hasUpdated, out currentFreqValue, PropertyName_CurrentFrequency); 
                CurrentMultiplier = new DoubleImmutableProperty(hasUpdated, out currentMultiplierValue, PropertyName_CurrentMultiplier); 
                CurrentVoltage = new DoubleImmutableProperty(hasUpdated, out currentVolValue, PropertyName_CurrentVoltage); 

                // Immutables is rebuilt from the instances just created, so it holds this
                // feature's properties and not the source's. The order is frequency, multiplier,
                // voltage.
                Immutables = new IImmutable[] { 
                    CurrentFrequency, 
                    CurrentMultiplier,
                    CurrentVoltage
                 };
        }

        /// <summary>
        /// Each property is built from the cousin's matching property and hands its current-value
        /// handle back through the out parameters.
        /// </summary>
        internal CPU_Feature(CPU_Feature cousin,
            out Secured<Usability, Value_Usability> usability,
            out Secured<double, Value_double> currentFreqValue,
            out Secured<double, Value_double> currentMultiplierValue,
            out Secured<double, Value_double> currentVolValue
            ) : base(cousin, out usability) {
                CurrentFrequency = new DoubleImmutableProperty(cousin.CurrentFrequency, out currentFreqValue);
                CurrentMultiplier = new DoubleImmutableProperty(cousin.CurrentMultiplier, out currentMultiplierValue);
                CurrentVoltage = new DoubleImmutableProperty(cousin.CurrentVoltage, out currentVolValue);

                Immutables = new IImmutable[] { 
                    CurrentFrequency, 
                    CurrentMultiplier,
                    CurrentVoltage
                 };

        }

        /// <summary>
        /// Builds from old alone and returns no Secured handles to its caller.
        /// </summary>
        internal CPU_Feature(CPU_Feature old) : base(old) {
            CurrentFrequency = new DoubleImmutableProperty(old.CurrentFrequency);
            CurrentMultiplier = new DoubleImmutableProperty(old.CurrentMultiplier);
            CurrentVoltage = new DoubleImmutableProperty(old.CurrentVoltage);
            
            Immutables = new IImmutable[] { 
                CurrentFrequency, 
                CurrentMultiplier,
                CurrentVoltage
             };

        }
    }
}
