  /*
   * Groups a stepped integer denoise control, its enable switch and four read-only properties that
   * give the control's minimum, maximum, step and whether it can be adjusted. Unlike the
   * deinterlacing feature, no range is seeded here: the first constructor returns the range cells
   * through out parameters to the caller. The two cousin constructors differ only in whether range
   * cells are handed back, and the copy constructor rebuilds everything from an existing instance.
   * In every path the range properties are built before denoiseCtrl, and both arrays are filled
   * last.
   */
  using System;
  using VELVIVEX.CLI.Foundation;
  using VELVIVEX.CLI.Caste.Graphics.Shared;
  using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
  
  namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
  {
  
      /// <summary>
      /// Feature named Denoise whose writeables are the stepped control and its switch, and whose
      /// immutables describe the control's limits.
      /// </summary>
      [Serializable]
      public sealed class SMMDenoiseFeature : Feature
      {
          #region Fields
  
          /// <summary>
          /// FeatureName prefixes each property name, e.g. Denoise_DenoiseMin; FeaturePath follows
          /// the same pattern for the control itself, giving Denoise_Denoise.
          /// </summary>
          const string FeatureName = "Denoise";
          const string FeaturePath = "Denoise_Denoise";
  
          #endregion
          #region Features
  
          // features and packets
          public readonly IntegerImmutableProperty minValue;
          public readonly IntegerImmutableProperty maxValue;
          public readonly IntegerImmutableProperty stepValue;
          /// <summary>
          /// Read-only flag passed to denoiseCtrl together with the min, max and step.
          /// </summary>
          public readonly BooleanImmutableProperty adjustableValue;
  
          /// <summary>
          /// Writeable integer that takes its limits and step from the four immutables above.
          /// </summary>
          public readonly IntegerStepsProperty denoiseCtrl;
          public readonly BooleanWriteableProperty enableDenoiseCtrl;
          #endregion
  
          /// <summary>
          /// use during first time construction, where the property-value pairs does not exist.
          /// </summary>
          public SMMDenoiseFeature
          (
              out Secured<Int32, Value_int> diDenoiseCurrent,
              out Secured<Int32, Value_int> diDenoiseDefault,
              out Secured<Boolean, Value_bool> enableDIDenoiseCurrent,
              out Secured<Boolean, Value_bool> enableDIDenoiseDefault,
              out Secured<Int32, Value_int> diDenoiseMinValue,
              out Secured<Int32, Value_int> diDenoiseMaxValue,
              out Secured<Int32, Value_int> diDenoiseStep,
              out Secured<Boolean, Value_bool> diDenoiseAdjustableValue,
              out Secured<Usability, Value_Usability> usability,
              Tracking hasChanges,
              Tracking hasUpdated
          )
              : base(FeatureName, hasChanges, hasUpdated, out usability)
          {
              // Each immutable hands its secured cell out to the caller; nothing in this
              // constructor sets the min, max, step or adjustable values.
              minValue = new IntegerImmutableProperty(hasUpdated, out diDenoiseMinValue, FeatureName + "_" + "DenoiseMin");
              maxValue = new IntegerImmutableProperty(hasUpdated, out diDenoiseMaxValue, FeatureName + "_" + "DenoiseMax");
              stepValue = new IntegerImmutableProperty(hasUpdated, out diDenoiseStep, FeatureName + "_" + "DenoiseStep");
              adjustableValue = new BooleanImmutableProperty(hasUpdated, out diDenoiseAdjustableValue, FeatureName + "_" + "DenoiseAdjustable");
              // Needs the four immutables already built, since they are passed in as references;
              // moved earlier, it would receive nulls.
              denoiseCtrl = new IntegerStepsProperty(hasChanges, hasUpdated, out diDenoiseCurrent, out diDenoiseDefault, minValue, maxValue, stepValue, adjustableValue, FeaturePath);
              enableDenoiseCtrl = new BooleanWriteableProperty(hasChanges, hasUpdated, out enableDIDenoiseCurrent, out enableDIDenoiseDefault, FeatureName + "_" + "EnableDenoise");
              Writeables = new IWriteable[] { denoiseCtrl, enableDenoiseCtrl };
              Immutables = new IImmutable[] { minValue, maxValue, stepValue, adjustableValue };
          }
  
          /// <summary>
          /// use during subsequent construction where we can reuse a cousin object but clone the value-pairs from the Shared Context.
          /// </summary>
          public SMMDenoiseFeature
          (
              out Secured<Int32, Value_int> diDenoiseCurrent,
              out Secured<Int32, Value_int> diDenoiseDefault,
              out Secured<Boolean, Value_bool> enableDIDenoiseCurrent,
              out Secured<Boolean, Value_bool> enableDIDenoiseDefault,
              out Secured<Int32, Value_int> diDenoiseMinValue,
              out Secured<Int32, Value_int> diDenoiseMaxValue,
              out Secured<Int32, Value_int> diDenoiseStep,
              out Secured<Boolean, Value_bool> diDenoiseAdjustableValue,
              out Secured<Usability, Value_Usability> usability,
              SMMDenoiseFeature cousin
          )
              : base(cousin, out usability)
          {
              // Full cousin path: each range property is copied from the cousin, and a cell is
              // returned through out so the caller can reach this instance's range values.
              minValue = new IntegerImmutableProperty(cousin.minValue, out diDenoiseMinValue);
              maxValue = new IntegerImmutableProperty(cousin.maxValue, out diDenoiseMaxValue);
              stepValue = new IntegerImmutableProperty(cousin.stepValue, out diDenoiseStep);
              adjustableValue = new BooleanImmutableProperty(cousin.adjustableValue, out diDenoiseAdjustableValue);
              // denoiseCtrl is tied to the range properties just built here rather than to the
              // cousin's.
              denoiseCtrl = new IntegerStepsProperty(cousin.denoiseCtrl, out diDenoiseCurrent, out diDenoiseDefault, minValue, maxValue, stepValue, adjustableValue);
              enableDenoiseCtrl = new BooleanWriteableProperty(cousin.enableDenoiseCtrl, out enableDIDenoiseCurrent, out enableDIDenoiseDefault);
              Writeables = new IWriteable[] { denoiseCtrl, enableDenoiseCtrl };
              Immutables = new IImmutable[] { minValue, maxValue, stepValue, adjustableValue };
          }
  
          /// <summary>
          /// use during subsequent construction where we can reuse a cousin object but clone the value-pairs from the Shared Context.
          /// </summary>
          public SMMDenoiseFeature
          (
              out Secured<Int32, Value_int> diDenoiseCurrent,
              out Secured<Int32, Value_int> diDenoiseDefault,
              out Secured<Boolean, Value_bool> enableDIDenoiseCurrent,
              out Secured<Boolean, Value_bool> enableDIDenoiseDefault,
              out Secured<Usability, Value_Usability> usability,
              SMMDenoiseFeature cousin
          )
              : base(cousin, out usability)
          {
              // Short cousin path: the range properties are copied without out parameters, so the
              // caller only gets cells for the control, its default and the enable switch.
              minValue = new IntegerImmutableProperty(cousin.minValue);
              maxValue = new IntegerImmutableProperty(cousin.maxValue);
              stepValue = new IntegerImmutableProperty(cousin.stepValue);
              adjustableValue = new BooleanImmutableProperty(cousin.adjustableValue);
              // No range properties are passed in this path.
              denoiseCtrl = new IntegerStepsProperty(cousin.denoiseCtrl, out diDenoiseCurrent, out diDenoiseDefault);
              enableDenoiseCtrl = new BooleanWriteableProperty(cousin.enableDenoiseCtrl, out enableDIDenoiseCurrent, out enableDIDenoiseDefault);
              Writeables = new IWriteable[] { denoiseCtrl, enableDenoiseCtrl };
              Immutables = new IImmutable[] { minValue, maxValue, stepValue, adjustableValue };
          }
          /// <summary>
          /// Use for subsequent constructions with a cousin and the Shared Context.
          /// </summary>
          /// <param name="old">
          /// The Cousin that will provide the properties
          /// </param>
          public SMMDenoiseFeature(SMMDenoiseFeature old) : base(old)
          {
              // recreate for copy used by calculate --  copy the properties, and reference the values via the secured map contexts.
              minValue = new IntegerImmutableProperty(old.minValue);
              maxValue = new IntegerImmutableProperty(old.maxValue);
              stepValue = new IntegerImmutableProperty(old.stepValue);
              adjustableValue = new BooleanImmutableProperty(old.adjustableValue);
              // As in the full cousin path, the rebuilt control is linked to the freshly copied
              // range properties, not to old's.
              denoiseCtrl = new IntegerStepsProperty(old.denoiseCtrl, minValue, maxValue, stepValue, adjustableValue);
              enableDenoiseCtrl = new BooleanWriteableProperty(old.enableDenoiseCtrl);
              Writeables = new IWriteable[] { denoiseCtrl, enableDenoiseCtrl };
              Immutables = new IImmutable[] { minValue, maxValue, stepValue, adjustableValue };
          }
      }
  }
