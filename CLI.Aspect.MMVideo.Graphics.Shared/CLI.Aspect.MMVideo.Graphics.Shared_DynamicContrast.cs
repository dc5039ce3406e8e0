  using System;
  using VELVIVEX.CLI.Foundation;
  using VELVIVEX.CLI.Caste.Graphics.Shared;
  using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
  
  namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
  {
      /// <summary>
      /// Dynamic contrast feature. It consists of a single on/off writeable and has no immutables.
      /// </summary>
      [Serializable]
      public sealed class SDynamicContrastFeature : Feature
      {
          #region Fields
  
          const string FeatureName = "dynamicContrast";
          
          #endregion
          #region Features
  
          // features and packets
          public readonly BooleanWriteableProperty dynamicContrast; 
          #endregion
  
          /// <summary>
          /// use during first time construction, where the property-value pairs does not exist.
          /// </summary>
          public SDynamicContrastFeature
          (
              out Secured<Boolean, Value_bool> dynamicContrastCurrent,
              out Secured<Boolean, Value_bool> dynamicContrastDefault,
              out Secured<Usability, Value_Usability> usability,
              Tracking hasChanges,
              Tracking hasUpdated
          )
              : base(FeatureName, hasChanges, hasUpdated, out usability)
          {
              // The property is registered under FeatureName itself, not under a FeatureName + "_"
              // + suffix form like the other features.
              dynamicContrast = new BooleanWriteableProperty(hasChanges, hasUpdated, out dynamicContrastCurrent, out dynamicContrastDefault, FeatureName);
              // Immutables is never assigned here, so this feature has no bounds or capabilities.
              Writeables = new IWriteable[] { dynamicContrast };
          }
  
          /// <summary>
          /// use during subsequent construction where we can reuse a cousin object but clone the value-pairs from the Shared Context.
          /// </summary>
          public SDynamicContrastFeature
          (
              out Secured<Boolean, Value_bool> dynamicContrastCurrent,
              out Secured<Boolean, Value_bool> dynamicContrastDefault,
              out Secured<Usability, Value_Usability> usability,
              SDynamicContrastFeature cousin
          )
              : base(cousin, out usability)
          {
              // Reuses the cousin's property definition. Fresh current and default slots are
              // handed back to the caller.
              dynamicContrast = new BooleanWriteableProperty(cousin.dynamicContrast, out dynamicContrastCurrent, out dynamicContrastDefault);
              Writeables = new IWriteable[] { dynamicContrast };
          }
          /// <summary>
          /// Use for subsequent constructions with a cousin and the Shared Context.
          /// </summary>
          /// <param name="old">
          /// The Cousin that will provide the properties
          /// </param>
          public SDynamicContrastFeature(SDynamicContrastFeature old) : base(old)
          {
              // recreate for copy used by calculate --  copy the properties, and reference the values via the secured map contexts.
              dynamicContrast = new BooleanWriteableProperty(old.dynamicContrast);
              // Keep this list matching the fields. It is the only writeable on the feature.
              Writeables = new IWriteable[] { dynamicContrast };
          }
      }
  }
