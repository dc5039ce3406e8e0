  /*
   * Groups the edge enhancement settings under the feature name Detail: a stepped integer control,
   * an enable switch, and read-only minimum, maximum, step and adjustable properties. Its
   * construction mirrors the denoise feature: the first constructor hands every secured cell back
   * through out, the cousin constructor copies properties while returning cells, and the copy
   * constructor rebuilds from an existing instance. The range properties are always created before
   * the control that reads them, and the Writeables and Immutables arrays come last.
   */
  using System;
  using VELVIVEX.CLI.Foundation;
  using VELVIVEX.CLI.Caste.Graphics.Shared;
  using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
  
  namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
  {
  
      /// <summary>
      /// Feature named Detail; its writeables are the stepped control and its switch, and its
      /// immutables are the four range properties.
      /// </summary>
      [Serializable]
      public sealed class SMMEdgeEnhanceFeature : Feature
      {
          #region Fields
  
          /// <summary>
          /// Property names are built as Detail_ plus a suffix, so the names say Detail even though
          /// the fields say edge enhance; FeaturePath names the control Detail_Detail.
          /// </summary>
          const string FeatureName = "Detail";
          const string FeaturePath = "Detail_Detail";
  
          #endregion
          #region Writeables/Immutables/Features
  
          // Writeable and Immutable properties                                                                 
          public readonly IntegerImmutableProperty minValue;
          public readonly IntegerImmutableProperty maxValue;
          public readonly IntegerImmutableProperty stepValue;
          public readonly BooleanImmutableProperty adjustableValue;
  
          /// <summary>
          /// Stepped writeable integer, bounded and stepped by the four immutables above.
          /// </summary>
          public readonly IntegerStepsProperty edgeEnhanceCtrl;
          public readonly BooleanWriteableProperty enableEdgeEnhanceCtrl;
  
          #endregion
  
          /// <summary>
          /// use during first time construction, where the property-value pairs does not exist.
          /// </summary>
          public SMMEdgeEnhanceFeature
          (
              out Secured<Int32, Value_int> diEdgeCurrent,
              out Secured<Int32, Value_int> diEdgeDefault,
              out Secured<Boolean, Value_bool> enableDIEdgeCurrent,
              out Secured<Boolean, Value_bool> enableDIEdgeDefault,
              out Secured<Int32, Value_int> diEdgeMinValue,
              out Secured<Int32, Value_int> diEdgeMaxValue,
              out Secured<Int32, Value_int> diEdgeStep,
              out Secured<Boolean, Value_bool> diEdgeAdjustableValue,
              out Secured<Usability, Value_Usability> usability,
              Tracking hasChanges,
              Tracking hasUpdated
          )
              : base(FeatureName, hasChanges, hasUpdated, out usability)
          {
              // The cells for min, max, step and adjustable go out to the caller; nothing here
              // sets their values.
              minValue = new IntegerImmutableProperty(hasUpdated, out diEdgeMinValue, FeatureName + "_" + "DetailMin");
              maxValue = new IntegerImmutableProperty(hasUpdated, out diEdgeMaxValue, FeatureName + "_" + "DetailMax");
              stepValue = new IntegerImmutableProperty(hasUpdated, out diEdgeStep, FeatureName + "_" + "DetailStep");
              adjustableValue = new BooleanImmutableProperty(hasUpdated, out diEdgeAdjustableValue, FeatureName + "_" + "DetailAdjustable");
              // Built after the four immutables so that it receives live references rather than
              // nulls.
              edgeEnhanceCtrl = new IntegerStepsProperty(hasChanges, hasUpdated, out diEdgeCurrent, out diEdgeDefault, minValue, maxValue, stepValue, adjustableValue, FeaturePath);
              enableEdgeEnhanceCtrl = new BooleanWriteableProperty(hasChanges, hasUpdated, out enableDIEdgeCurrent, out enableDIEdgeDefault, FeatureName + "_" + "EnableDetail");
              // Only the control and its switch are writeable; the four range properties are
              // read-only.
              Writeables = new IWriteable[] { edgeEnhanceCtrl, enableEdgeEnhanceCtrl };
              Immutables = new IImmutable[] { minValue, maxValue, stepValue, adjustableValue };
          }
  
          /// <summary>
          /// use during subsequent construction where we can reuse a cousin object but clone the value-pairs from the Shared Context.
          /// </summary>
          public SMMEdgeEnhanceFeature
          (
              out Secured<Int32, Value_int> diEdgeCurrent,
              out Secured<Int32, Value_int> diEdgeDefault,
              out Secured<Boolean, Value_bool> enableDIEdgeCurrent,
              out Secured<Boolean, Value_bool> enableDIEdgeDefault,
              out Secured<Int32, Value_int> diEdgeMinValue,
              out Secured<Int32, Value_int> diEdgeMaxValue,
              out Secured<Int32, Value_int> diEdgeStep,
              out Secured<Boolean, Value_bool> diEdgeAdjustableValue,
              out Secured<Usability, Value_Usability> usability,
              SMMEdgeEnhanceFeature cousin
          )
              : base(cousin, out usability)
          {
              // Each range property copies the cousin's and returns a cell through out, so the
              // caller can reach this instance's range values.
              minValue = new IntegerImmutableProperty(cousin.minValue, out diEdgeMinValue);
              maxValue = new IntegerImmutableProperty(cousin.maxValue, out diEdgeMaxValue);
              stepValue = new IntegerImmutableProperty(cousin.stepValue, out diEdgeStep);
              adjustableValue = new BooleanImmutableProperty(cousin.adjustableValue, out diEdgeAdjustableValue);
              // The control links to this instance's range properties, not to the cousin's.
              edgeEnhanceCtrl = new IntegerStepsProperty(cousin.edgeEnhanceCtrl, out diEdgeCurrent, out diEdgeDefault, minValue, maxValue, stepValue, adjustableValue);
              enableEdgeEnhanceCtrl = new BooleanWriteableProperty(cousin.enableEdgeEnhanceCtrl, out enableDIEdgeCurrent, out enableDIEdgeDefault);
              Writeables = new IWriteable[] { edgeEnhanceCtrl, enableEdgeEnhanceCtrl };
              Immutables = new IImmutable[] { minValue, maxValue, stepValue, adjustableValue };
          }
          /// <summary>
          /// Use for subsequent constructions with a cousin and the Shared Context.
          /// </summary>
          /// <param name="old">
          /// The Cousin that will provide the properties
          /// </param>
          public SMMEdgeEnhanceFeature(SMMEdgeEnhanceFeature old) : base(old)
          {
              // recreate for copy used by calculate --  copy the properties, and reference the values via the secured map contexts.
              minValue = new IntegerImmutableProperty(old.minValue);
              // Copy path: there are no out parameters, so nothing new reaches the caller.
              maxValue = new IntegerImmutableProperty(old.maxValue);
              stepValue = new IntegerImmutableProperty(old.stepValue);
              adjustableValue = new BooleanImmutableProperty(old.adjustableValue);
              // The rebuilt control is tied to the range properties copied just above.
              edgeEnhanceCtrl = new IntegerStepsProperty(old.edgeEnhanceCtrl, minValue, maxValue, stepValue, adjustableValue);
              enableEdgeEnhanceCtrl = new BooleanWriteableProperty(old.enableEdgeEnhanceCtrl);
              Writeables = new IWriteable[] { edgeEnhanceCtrl, enableEdgeEnhanceCtrl };
              Immutables = new IImmutable[] { minValue, maxValue, stepValue, adjustableValue };
          }
      }
  }
