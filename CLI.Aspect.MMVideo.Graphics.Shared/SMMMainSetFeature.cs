/*
 * Builds the main video feature: one writable integer setting whose accepted range comes from two
 * read-only integer properties, all registered with the base Feature through the Writeables and
 * Immutables arrays. Each constructor creates the limit properties before the writable one,
 * because the writable property takes them as arguments and reads their current values each time
 * it validates.
 */
using System;
using VELVIVEX.CLI.Foundation;
namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    [Serializable]
    public sealed class SMMMainSetFeature : Feature
    {
        private const String FeatureName = "MainVideo";

        public readonly IntegerImmutableProperty minValue;
        public readonly IntegerImmutableProperty maxValue;
        private Secured<Int32, Value_int> min;
        private Secured<Int32, Value_int> max;

        public readonly IntegerWriteableProperty mainSet;

        public SMMMainSetFeature(out Secured<Int32, Value_int> currentValue
                , out Secured<Int32, Value_int> defaultValue, out Secured<Usability, Value_Usability> usability
                , Tracking hasChanges, Tracking hasUpdated)
            : base(FeatureName, hasChanges, hasUpdated, out usability)
        {
            min = new Secured<Int32, Value_int>(hasUpdated);
            max = new Secured<Int32, Value_int>(hasUpdated);

            // The IntegerImmutableProperty constructor assigns min and max through its out
            // parameter, so the SetValue calls below write into the holders these properties read.
            minValue = new IntegerImmutableProperty(hasUpdated, out min, "MainVideoMin");
            maxValue = new IntegerImmutableProperty(hasUpdated, out max, "MainVideoMax");

            // Sets the accepted range to 0 through 4 inclusive: mainSet checks value >= Min and
            // value <= Max, so 4 passes while 5 or -1 fail.
            min.SetValue(0);
            max.SetValue(4);

            mainSet = new IntegerWriteableProperty(hasChanges, hasUpdated, out currentValue, out defaultValue,
                minValue, maxValue, FeatureName);

            // All three constructors fill these two arrays the same way, one writable property and
            // two limits.
            Writeables = new IWriteable[] { mainSet };
            Immutables = new IImmutable[] { minValue, maxValue };
        }

        public SMMMainSetFeature(out Secured<Int32, Value_int> currentValue
                , out Secured<Int32, Value_int> defaultValue, out Secured<Usability, Value_Usability> usability
                , SMMMainSetFeature cousin)
            : base(cousin, out usability)
        {
            min = new Secured<int, Value_int>();
            max = new Secured<int, Value_int>();
            min.SetValue(0);
            max.SetValue(4);
            // Both limits are copied with the clone constructor instead of taking new secured
            // holders from the cousin.
            minValue = new IntegerImmutableProperty(cousin.minValue);
            maxValue = new IntegerImmutableProperty(cousin.maxValue);

            mainSet = new IntegerWriteableProperty(cousin.mainSet, out currentValue, out defaultValue,
                minValue, maxValue);

            Writeables = new IWriteable[] { mainSet };
            Immutables = new IImmutable[] { minValue, maxValue };
        }

        //Clone constructor          
        //value constructor: constructor for when around the updateAll operation. 
        public SMMMainSetFeature(SMMMainSetFeature old)
            : base(old)
        {
            // Each property is copied with its clone constructor, and the arrays are rebuilt to
            // point at these copies rather than at the properties of old.
            minValue = new IntegerImmutableProperty(old.minValue);
            maxValue = new IntegerImmutableProperty(old.maxValue);
            mainSet = new IntegerWriteableProperty(old.mainSet);

            Writeables = new IWriteable[] { mainSet };
            Immutables = new IImmutable[] { minValue, maxValue };
        }

    }
}
