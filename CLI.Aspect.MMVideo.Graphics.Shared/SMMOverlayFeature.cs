/*
 * Describes a video picture-adjustment feature named VideoVision. It has four stepped float
 * settings (brightness, contrast, saturation and hue) and one boolean setting, appDecide. Each
 * float setting is a FloatStepsProperty bound to four read-only companions: its minimum, maximum,
 * step, and whether it is adjustable. The three constructors build the same objects in the same
 * order: immutables first, then the writeables that reference them, then the base's Writeables and
 * Immutables arrays. One constructor starts from caller-supplied Tracking objects and path names,
 * one starts from a cousin feature's writeables, and one copies an existing instance.
 */
using VELVIVEX.CLI.Foundation;

using System;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
   /// <summary>
   /// Sealed feature whose public readonly fields expose every property directly, so each
   /// constructor sets all of them exactly once.
   /// </summary>
   [Serializable]
   public sealed class SMMOverlayFeature : Feature
   {
      #region Constants

      /// <summary>
      /// Base name of the feature: the first constructor passes it to the base constructor, and
      /// every property path below uses it as a prefix.
      /// </summary>
      private const string FeatureName = "VideoVision";
      /// <summary>
      /// Per-channel path prefixes. The immutables append a suffix, so brightnessMin is registered
      /// under "VideoVision_brightnessMin", while the brightness writeable uses the bare
      /// "VideoVision_brightness".
      /// </summary>
      private const string FeaturePathBrightness = FeatureName + "_brightness";
      private const string FeaturePathContrast = FeatureName + "_contrast";
      private const string FeaturePathSaturation = FeatureName + "_saturation";
      private const string FeaturePathHue = FeatureName + "_hue";
      /// <summary>
      /// appDecide has a path of its own but, unlike the four float channels, no Min, Max, Step or
      /// Adjustable companions.
      /// </summary>
      private const string FeaturePathAppDecide = FeatureName + "_appdecide";

      #endregion

      #region Immutable Properties

      /// <summary>
      /// Range limits for brightness; the matching FloatStepsProperty is handed these object
      /// references, together with the step and adjustable flag.
      /// </summary>
      public readonly FloatImmutableProperty brightnessMin;
      public readonly FloatImmutableProperty brightnessMax;
      public readonly FloatImmutableProperty brightnessStep;
      public readonly FloatImmutableProperty contrastMin;
      public readonly FloatImmutableProperty contrastMax;
      public readonly FloatImmutableProperty contrastStep;
      public readonly FloatImmutableProperty saturationMin;
      public readonly FloatImmutableProperty saturationMax;
      public readonly FloatImmutableProperty saturationStep;
      public readonly FloatImmutableProperty hueMin;
      public readonly FloatImmutableProperty hueMax;
      public readonly FloatImmutableProperty hueStep;
      /// <summary>
      /// Adjustable flags, one per float channel, each passed to the matching FloatStepsProperty
      /// after its min, max and step.
      /// </summary>
      public readonly BooleanImmutableProperty brightnessAdjustable;
      public readonly BooleanImmutableProperty contrastAdjustable;
      public readonly BooleanImmutableProperty saturationAdjustable;
      public readonly BooleanImmutableProperty hueAdjustable;

      #endregion

      #region Writeable Properties

      /// <summary>
      /// User-settable values; each float one is built from its channel's four immutables, so it
      /// has to be created after them.
      /// </summary>
      public readonly FloatStepsProperty brightness;
      public readonly FloatStepsProperty contrast;
      public readonly FloatStepsProperty saturation;
      public readonly FloatStepsProperty hue;
      /// <summary>
      /// Plain boolean setting with no range or step, built only from trackers, handles and its
      /// path, or from another appDecide.
      /// </summary>
      public readonly BooleanWriteableProperty appDecide;

      #endregion

      /// <summary>
      /// Builds a fresh feature. Each out parameter is passed straight through as an out argument
      /// to the property constructor that owns it, so the caller ends up holding the Secured handle
      /// of every current, default, limit and flag value. usability comes back from the base
      /// constructor. hasChanges goes only to the writeables, while hasUpdated goes to both
      /// writeables and immutables.
      /// </summary>
      public SMMOverlayFeature(
         out Secured<float, Value_float> brightnessCurrent,
         out Secured<float, Value_float> brightnessDefault,
         out Secured<float, Value_float> brightnessMinValue,
         out Secured<float, Value_float> brightnessMaxValue,
         out Secured<float, Value_float> brightnessStepValue,
         out Secured<bool, Value_bool> brightnessAdjustableValue,
         out Secured<float, Value_float> contrastCurrent,
         out Secured<float, Value_float> contrastDefault,
         out Secured<float, Value_float> contrastMinValue,
         out Secured<float, Value_float> contrastMaxValue,
         out Secured<float, Value_float> contrastStepValue,
         out Secured<bool, Value_bool> contrastAdjustableValue,
         out Secured<float, Value_float> saturationCurrent,
         out Secured<float, Value_float> saturationDefault,
         out Secured<float, Value_float> saturationMinValue,
         out Secured<float, Value_float> saturationMaxValue,
         out Secured<float, Value_float> saturationStepValue,
         out Secured<bool, Value_bool> saturationAdjustableValue,
         out Secured<float, Value_float> hueCurrent,
         out Secured<float, Value_float> hueDefault,
         out Secured<float, Value_float> hueMinValue,
         out Secured<float, Value_float> hueMaxValue,
         out Secured<float, Value_float> hueStepValue,
         out Secured<bool, Value_bool> hueAdjustableValue,
         out Secured<bool, Value_bool> appDecideCurrent,
         out Secured<bool, Value_bool> appDecideDefault,
         out Secured<Usability, Value_Usability> usability,
         Tracking hasChanges, Tracking hasUpdated)
         : base(FeatureName, hasChanges, hasUpdated, out usability)
      {

         //
         // Immutable Properties
         //

         brightnessMin = new FloatImmutableProperty(
            hasUpdated,
            out brightnessMinValue,
            FeaturePathBrightness + "Min");

         brightnessMax = new FloatImmutableProperty(
            hasUpdated,
            out brightnessMaxValue,
            FeaturePathBrightness + "Max");

         brightnessStep = new FloatImmutableProperty(
            hasUpdated,
            out brightnessStepValue,
            FeaturePathBrightness + "Step");

         // Registered as "VideoVision_brightnessAdjustable"; like the limits, it receives
         // hasUpdated but not hasChanges.
         brightnessAdjustable = new BooleanImmutableProperty(
             hasUpdated,
             out brightnessAdjustableValue,
             FeaturePathBrightness + "Adjustable");

         contrastMin = new FloatImmutableProperty(
            hasUpdated,
            out contrastMinValue,
            FeaturePathContrast + "Min");

         contrastMax = new FloatImmutableProperty(
            hasUpdated,
            out contrastMaxValue,
            FeaturePathContrast + "Max");

         contrastStep = new FloatImmutableProperty(
            hasUpdated,
            out contrastStepValue,
            FeaturePathContrast + "Step");

         contrastAdjustable = new BooleanImmutableProperty(
             hasUpdated,
             out contrastAdjustableValue,
             FeaturePathContrast + "Adjustable");

         saturationMin = new FloatImmutableProperty(
           hasUpdated,
           out saturationMinValue,
           FeaturePathSaturation + "Min");

         saturationMax = new FloatImmutableProperty(
            hasUpdated,
            out saturationMaxValue,
            FeaturePathSaturation + "Max");

         saturationStep = new FloatImmutableProperty(
            hasUpdated,
            out saturationStepValue,
            FeaturePathSaturation + "Step");

         saturationAdjustable = new BooleanImmutableProperty(
             hasUpdated,
             out saturationAdjustableValue,
             FeaturePathSaturation + "Adjustable");

         hueMin = new FloatImmutableProperty(
            hasUpdated,
            out hueMinValue,
            FeaturePathHue + "Min");

         hueMax = new FloatImmutableProperty(
            hasUpdated,
            out hueMaxValue,
            FeaturePathHue + "Max");

         hueStep = new FloatImmutableProperty(
            hasUpdated,
            out hueStepValue,
            FeaturePathHue + "Step");

         hueAdjustable = new BooleanImmutableProperty(
             hasUpdated,
             out hueAdjustableValue,
             FeaturePathHue + "Adjustable");

         //
         // Writeable Properties
         //

         brightness = new FloatStepsProperty(
            hasChanges, hasUpdated,
            out brightnessCurrent,
            out brightnessDefault,
            brightnessMin, brightnessMax, brightnessStep, brightnessAdjustable,
            FeaturePathBrightness);

         // Like brightness above, each float writeable takes its channel's min, max, step and
         // adjustable objects in that order. Because readonly reference fields start as null,
         // moving these constructions above the immutables would pass nulls.
         contrast = new FloatStepsProperty(
            hasChanges, hasUpdated,
            out contrastCurrent,
            out contrastDefault,
            contrastMin, contrastMax, contrastStep, contrastAdjustable,
            FeaturePathContrast);

         saturation = new FloatStepsProperty(
            hasChanges, hasUpdated,
            out saturationCurrent,
            out saturationDefault,
            saturationMin, saturationMax, saturationStep, saturationAdjustable,
            FeaturePathSaturation);

         hue = new FloatStepsProperty(
            hasChanges, hasUpdated,
            out hueCurrent,
            out hueDefault,
            hueMin, hueMax, hueStep, hueAdjustable,
            FeaturePathHue);

         // appDecide gets the same two trackers and a current/default handle pair, but no limit
         // objects.
         appDecide = new BooleanWriteableProperty(
            hasChanges, hasUpdated,
            out appDecideCurrent,
            out appDecideDefault,
            FeaturePathAppDecide);

         // Writeables and Immutables are not declared in this class, so they come from the base
         // Feature. Filling them last means every entry is already constructed and none is null.
         Writeables = new IWriteable[]
         {
            brightness,
            contrast,
            saturation,
            hue,
            appDecide
         };

         // All sixteen immutables, four per channel in min, max, step, adjustable order; appDecide
         // contributes none.
         Immutables = new IImmutable[]
         {
            brightnessMin,
            brightnessMax,
            brightnessStep,
            brightnessAdjustable,
            contrastMin,
            contrastMax,
            contrastStep,
            contrastAdjustable,
            saturationMin,
            saturationMax,
            saturationStep,
            saturationAdjustable,
            hueMin,
            hueMax,
            hueStep,
            hueAdjustable
         };

      }

      /// <summary>
      /// Builds a feature from a cousin. The base receives the cousin and fills usability, and each
      /// writeable is built from the cousin's matching writeable instead of from trackers and a
      /// path. The immutables are new objects with the same paths as in the first constructor. The
      /// out parameters are filled the same way, through the property constructors.
      /// </summary>
      public SMMOverlayFeature(
         out Secured<float, Value_float> brightnessCurrent,
         out Secured<float, Value_float> brightnessDefault,
         out Secured<float, Value_float> brightnessMinValue,
         out Secured<float, Value_float> brightnessMaxValue,
         out Secured<float, Value_float> brightnessStepValue,
         out Secured<bool, Value_bool> brightnessAdjustableValue,
         out Secured<float, Value_float> contrastCurrent,
         out Secured<float, Value_float> contrastDefault,
         out Secured<float, Value_float> contrastMinValue,
         out Secured<float, Value_float> contrastMaxValue,
         out Secured<float, Value_float> contrastStepValue,
         out Secured<bool, Value_bool> contrastAdjustableValue,
         out Secured<float, Value_float> saturationCurrent,
         out Secured<float, Value_float> saturationDefault,
         out Secured<float, Value_float> saturationMinValue,
         out Secured<float, Value_float> saturationMaxValue,
         out Secured<float, Value_float> saturationStepValue,
         out Secured<bool, Value_bool> saturationAdjustableValue,
         out Secured<float, Value_float> hueCurrent,
         out Secured<float, Value_float> hueDefault,
         out Secured<float, Value_float> hueMinValue,
         out Secured<float, Value_float> hueMaxValue,
         out Secured<float, Value_float> hueStepValue,
         out Secured<bool, Value_bool> hueAdjustableValue,
         out Secured<bool, Value_bool> appDecideCurrent,
         out Secured<bool, Value_bool> appDecideDefault,
         out Secured<Usability, Value_Usability> usability,
         SMMOverlayFeature cousin) : base(cousin, out usability)
      {

         //
         // Immutable Properties
         //

         Tracking hasChanges = new Tracking();
         // The immutables below are tied to this newly created hasUpdated instance rather than to
         // any Tracking object belonging to the cousin.
         Tracking hasUpdated = new Tracking();

         // Paths match the first constructor, e.g. "VideoVision_brightnessMin", so a cousin and
         // its source use identical names for their limits.
         brightnessMin = new FloatImmutableProperty(
            hasUpdated,
            out brightnessMinValue,
            FeaturePathBrightness + "Min");

         brightnessMax = new FloatImmutableProperty(
            hasUpdated,
            out brightnessMaxValue,
            FeaturePathBrightness + "Max");

         brightnessStep = new FloatImmutableProperty(
            hasUpdated,
            out brightnessStepValue,
            FeaturePathBrightness + "Step");

         brightnessAdjustable = new BooleanImmutableProperty(
             hasUpdated,
             out brightnessAdjustableValue,
             FeaturePathBrightness + "Adjustable");

         contrastMin = new FloatImmutableProperty(
            hasUpdated,
            out contrastMinValue,
            FeaturePathContrast + "Min");

         contrastMax = new FloatImmutableProperty(
            hasUpdated,
            out contrastMaxValue,
            FeaturePathContrast + "Max");

         contrastStep = new FloatImmutableProperty(
            hasUpdated,
            out contrastStepValue,
            FeaturePathContrast + "Step");

         contrastAdjustable = new BooleanImmutableProperty(
             hasUpdated,
             out contrastAdjustableValue,
             FeaturePathContrast + "Adjustable");

         saturationMin = new FloatImmutableProperty(
           hasUpdated,
           out saturationMinValue,
           FeaturePathSaturation + "Min");

         saturationMax = new FloatImmutableProperty(
            hasUpdated,
            out saturationMaxValue,
            FeaturePathSaturation + "Max");

         saturationStep = new FloatImmutableProperty(
            hasUpdated,
            out saturationStepValue,
            FeaturePathSaturation + "Step");

         saturationAdjustable = new BooleanImmutableProperty(
             hasUpdated,
             out saturationAdjustableValue,
             FeaturePathSaturation + "Adjustable");

         hueMin = new FloatImmutableProperty(
            hasUpdated,
            out hueMinValue,
            FeaturePathHue + "Min");

         hueMax = new FloatImmutableProperty(
            hasUpdated,
            out hueMaxValue,
            FeaturePathHue + "Max");

         hueStep = new FloatImmutableProperty(
            hasUpdated,
            out hueStepValue,
            FeaturePathHue + "Step");

         hueAdjustable = new BooleanImmutableProperty(
             hasUpdated,
             out hueAdjustableValue,
             FeaturePathHue + "Adjustable");

         //
         // Writeable Properties
         //

         brightness = new FloatStepsProperty(
            cousin.brightness,
            out brightnessCurrent,
            out brightnessDefault,
            brightnessMin, brightnessMax, brightnessStep, brightnessAdjustable);

         // No path is passed to the writeables here. Each gets the cousin's writeable as its first
         // argument, together with this instance's new min, max, step and adjustable objects
         // rather than the cousin's.
         contrast = new FloatStepsProperty(
            cousin.contrast,
            out contrastCurrent,
            out contrastDefault,
            contrastMin, contrastMax, contrastStep, contrastAdjustable);

         saturation = new FloatStepsProperty(
            cousin.saturation,
            out saturationCurrent,
            out saturationDefault,
            saturationMin, saturationMax, saturationStep, saturationAdjustable);

         hue = new FloatStepsProperty(
            cousin.hue,
            out hueCurrent,
            out hueDefault,
            hueMin, hueMax, hueStep, hueAdjustable);

         // cousin.appDecide is read like the other cousin fields; a null cousin would raise a
         // NullReferenceException at cousin.brightness at the latest.
         appDecide = new BooleanWriteableProperty(
            cousin.appDecide,
            out appDecideCurrent,
            out appDecideDefault);

         // Built from this instance's fields, so the array holds the new writeables and not the
         // cousin's.
         Writeables = new IWriteable[]
         {
            brightness,
            contrast,
            saturation,
            hue,
            appDecide
         };

         Immutables = new IImmutable[]
         {
            brightnessMin,
            brightnessMax,
            brightnessStep,
            brightnessAdjustable,
            contrastMin,
            contrastMax,
            contrastStep,
            contrastAdjustable,
            saturationMin,
            saturationMax,
            saturationStep,
            saturationAdjustable,
            hueMin,
            hueMax,
            hueStep,
            hueAdjustable
         };

      }

      /// <summary>
      /// Copies an existing feature. The base copies from old, and each immutable is copied from
      /// old's matching immutable. There are no out parameters, so this path hands no Secured
      /// handles back to its caller.
      /// </summary>
      public SMMOverlayFeature(SMMOverlayFeature old) : base(old)
      {

         //
         // Immutable Properties
         //

         brightnessMin = new FloatImmutableProperty(old.brightnessMin);
         // Each copy takes only old's matching field, with no tracker or path arguments.
         brightnessMax = new FloatImmutableProperty(old.brightnessMax);
         brightnessStep = new FloatImmutableProperty(old.brightnessStep);
         brightnessAdjustable = new BooleanImmutableProperty(old.brightnessAdjustable);
         contrastMin = new FloatImmutableProperty(old.contrastMin);
         contrastMax = new FloatImmutableProperty(old.contrastMax);
         contrastStep = new FloatImmutableProperty(old.contrastStep);
         contrastAdjustable = new BooleanImmutableProperty(old.contrastAdjustable);
         saturationMin = new FloatImmutableProperty(old.saturationMin);
         saturationMax = new FloatImmutableProperty(old.saturationMax);
         saturationStep = new FloatImmutableProperty(old.saturationStep);
         saturationAdjustable = new BooleanImmutableProperty(old.saturationAdjustable);
         hueMin = new FloatImmutableProperty(old.hueMin);
         hueMax = new FloatImmutableProperty(old.hueMax);
         hueStep = new FloatImmutableProperty(old.hueStep);
         hueAdjustable = new BooleanImmutableProperty(old.hueAdjustable);

         //
         // Writeable Properties
         //

         brightness = new FloatStepsProperty(old.brightness, brightnessMin, brightnessMax, brightnessStep, brightnessAdjustable);
         // Each writeable is copied from old's matching writeable and bound to the newly copied
         // immutables.
         contrast = new FloatStepsProperty(old.contrast, contrastMin, contrastMax, contrastStep, contrastAdjustable);
         saturation = new FloatStepsProperty(old.saturation, saturationMin, saturationMax, saturationStep, saturationAdjustable);
         hue = new FloatStepsProperty(old.hue, hueMin, hueMax, hueStep, hueAdjustable);
         // appDecide is copied from old alone, because it has no limit objects to rebind.
         appDecide = new BooleanWriteableProperty(old.appDecide);

         // The array is rebuilt rather than taken from old, so it lists this instance's copies
         // instead of old's objects.
         Writeables = new IWriteable[]
         {
            brightness,
            contrast,
            saturation,
            hue,
            appDecide
         };

         // Same sixteen immutables in the same order as the other constructors, which keeps
         // positions in Immutables consistent however the feature was built.
         Immutables = new IImmutable[]
         {
            brightnessMin,
            brightnessMax,
            brightnessStep,
            brightnessAdjustable,
            contrastMin,
            contrastMax,
            contrastStep,
            contrastAdjustable,
            saturationMin,
            saturationMax,
            saturationStep,
            saturationAdjustable,
            hueMin,
            hueMax,
            hueStep,
            hueAdjustable
         };

      }

   }

}
