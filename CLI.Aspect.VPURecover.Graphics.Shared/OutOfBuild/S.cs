/*
 * Defines a settings aspect for the VPURecover group with two features, each wrapping a single
 * control property. The aspect constructor builds both features, and each feature constructor
 * builds its control, so the current, default and usability out values flow from the controls and
 * feature bases back to the aspect's caller. Every class offers three ways to build: from change
 * and update flags plus a name, from a cousin of the same type, or as a copy of an old instance.
 * Each level calls the matching form below it and then records its children in an array held by
 * its base.
 */
using System;

//REGION Using
using VELVIVEX.CLI.Foundation;
//ENDREGION
namespace VELVIVEX.CLI.Aspect.VPURecover.Graphics.Shared
{
//REGION Property_EnableSubmission_Control
    [Serializable]
    public sealed class SEnableSubmission_Control : SPropertySetting_DE
    {
    #region ctor
      /// <summary>
      /// Fresh-build form: the flags and name pass unchanged to SPropertySetting_DE, which assigns
      /// current_ and default_ through its out parameters.
      /// </summary>
      internal SEnableSubmission_Control(out _DE_ current_, out _DE_ default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_) 
      : base(out current_, out default_, hasChanges_, hasUpdated_, name_) 
      {
      }
      /// <summary>
      /// Cousin form: the base builds against another control of the same type and assigns the out
      /// values from that pairing.
      /// </summary>
      internal SEnableSubmission_Control(out _DE_ current_, out _DE_ default_, SEnableSubmission_Control cousin_) 
      : base(out current_, out default_, cousin_)
      {
      } 
      /// <summary>
      /// Copy form: everything is taken from old_, and no out values are produced.
      /// </summary>
      internal SEnableSubmission_Control(SEnableSubmission_Control old_) 
      : base(old_) 
      {
      } 
    #endregion    
    }
//ENDREGION
//REGION Property_DisableSmartSave_Control
    [Serializable]
    public sealed class SDisableSmartSave_Control : SPropertySetting_ED
    {
    #region ctor
      /// <summary>
      /// Same three forms as the enable-submission control, but over SPropertySetting_ED, so the
      /// current and default values are _ED_ rather than _DE_.
      /// </summary>
      internal SDisableSmartSave_Control(out _ED_ current_, out _ED_ default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_) 
      : base(out current_, out default_, hasChanges_, hasUpdated_, name_) 
      {
      }
      internal SDisableSmartSave_Control(out _ED_ current_, out _ED_ default_, SDisableSmartSave_Control cousin_) 
      : base(out current_, out default_, cousin_)
      {
      } 
      internal SDisableSmartSave_Control(SDisableSmartSave_Control old_) 
      : base(old_) 
      {
      } 
    #endregion    
    }
//ENDREGION
//REGION Feature_EnableSubmission
    [Serializable]
    public sealed partial class SEnableSubmission : SFeature
    {
    #region Constants
      /// <summary>
      /// Sets FeatureName, the string the aspect later passes as name_ when it builds this feature.
      /// </summary>
      static SEnableSubmission()
      {
        FeatureName = "VPUEnableSubmissionBox";
      }
    #endregion
    #region ctor
      /// <summary>
      /// The base call assigns usability_ first, and the body then builds Control, which assigns
      /// current_ and default_. All three out parameters are therefore assigned before the
      /// constructor returns, as C# requires.
      /// </summary>
      internal SEnableSubmission(out _DE_ current_, out _DE_ default_, out _Usability_ usability_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
      : base(name_, out usability_, hasChanges_, hasUpdated_)
      {
          Control = new SEnableSubmission_Control(out current_, out default_, hasChanges_, hasUpdated_, name_);
          // _SProperties lists the feature's properties for its base. Here it holds only the one
          // control, and each constructor makes a fresh array.
          _SProperties = new SProperty[]{Control};
      }
      internal SEnableSubmission(out _DE_ current_, out _DE_ default_, out _Usability_ usability_, SEnableSubmission cousin_) 
      : base(out usability_, cousin_)
      {
          // The new control is built against the cousin's Control, so control pairs with control
          // just as the feature pairs with the cousin feature.
          Control = new SEnableSubmission_Control(out current_, out default_, cousin_.Control);
          _SProperties = new SProperty[]{Control};
      }
      internal SEnableSubmission(SEnableSubmission old_) 
      : base(old_) 
      {
          // A new control is constructed from the old one, so the copy holds a distinct control
          // object rather than sharing it.
          Control = new SEnableSubmission_Control(old_.Control);
          _SProperties = new SProperty[]{Control};
      }
    #endregion    
    }
//ENDREGION
//REGION Feature_DisableSmartSave
    [Serializable]
    public sealed partial class SDisableSmartSave : SFeature
    {
    #region Constants
      static SDisableSmartSave()
      {
        FeatureName = "DisableSmartSave";
      }
    #endregion
    #region ctor
      /// <summary>
      /// Mirrors SEnableSubmission, using the DisableSmartSave control and _ED_ values.
      /// </summary>
      internal SDisableSmartSave(out _ED_ current_, out _ED_ default_, out _Usability_ usability_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
      : base(name_, out usability_, hasChanges_, hasUpdated_)
      {
          Control = new SDisableSmartSave_Control(out current_, out default_, hasChanges_, hasUpdated_, name_);
          _SProperties = new SProperty[]{Control};
      }
      internal SDisableSmartSave(out _ED_ current_, out _ED_ default_, out _Usability_ usability_, SDisableSmartSave cousin_) 
      : base(out usability_, cousin_)
      {
          Control = new SDisableSmartSave_Control(out current_, out default_, cousin_.Control);
          _SProperties = new SProperty[]{Control};
      }
      internal SDisableSmartSave(SDisableSmartSave old_) 
      : base(old_) 
      {
          Control = new SDisableSmartSave_Control(old_.Control);
          _SProperties = new SProperty[]{Control};
      }
    #endregion    
    }
//ENDREGION
//REGION Aspect
    [Serializable]
    public sealed partial class SVPURecover : SAspect
    {
    #region Constants
      static SVPURecover()
      {
        // AspectName is read in the base-initializer argument of the first two constructors.
        // Creating an instance runs this static constructor before that read.
        AspectName = "VPURecover";
      }
    #endregion
    #region ctor
      /// <summary>
      /// The base call assigns hasChanges_ and hasUpdated_ through out. They are definitely
      /// assigned once it returns, which lets the body pass them by value to both features. For
      /// example, a true hasChanges_ from the base reaches each feature and then each control.
      /// </summary>
      public SVPURecover(IAspect iAspect_, out _Usability_ usabilityAspect_, out _boolean_ hasChanges_, out _boolean_ hasUpdated_, out _DE_ enableSubmission_Current_, out _DE_ enableSubmission_Default_, out _ED_ disableSmartSave_Current_, out _ED_ disableSmartSave_Default_, out _Usability_ usabilityEnableSubmission_, out _Usability_ usabilityDisableSmartSave_)
      : base(AspectName, iAspect_, out usabilityAspect_, out hasChanges_, out hasUpdated_)
      {
        EnableSubmission = new SEnableSubmission(out enableSubmission_Current_, out enableSubmission_Default_, out usabilityEnableSubmission_, hasChanges_, hasUpdated_, SEnableSubmission.FeatureName);
        DisableSmartSave = new SDisableSmartSave(out disableSmartSave_Current_, out disableSmartSave_Default_, out usabilityDisableSmartSave_, hasChanges_, hasUpdated_, SDisableSmartSave.FeatureName);
        // Fixes the feature order: EnableSubmission first, then DisableSmartSave.
        _SFeatures = new SFeature[]{EnableSubmission, DisableSmartSave};
        // Only this fresh-build constructor sets _SupportProfile in its body; the cousin and copy
        // forms do not touch it here.
        _SupportProfile = true;
      }
      public SVPURecover(IAspect iAspect_, out _Usability_ usabilityAspect_, out _boolean_ hasChanges_, out _boolean_ hasUpdated_, out _DE_ enableSubmission_Current_, out _DE_ enableSubmission_Default_, out _ED_ disableSmartSave_Current_, out _ED_ disableSmartSave_Default_, out _Usability_ usabilityEnableSubmission_, out _Usability_ usabilityDisableSmartSave_, SVPURecover cousin_) 
      : base(AspectName, iAspect_, out usabilityAspect_, out hasChanges_, out hasUpdated_, cousin_)
      {
        // Each feature is paired with the feature of the same kind in the cousin aspect.
        EnableSubmission = new SEnableSubmission(out enableSubmission_Current_, out enableSubmission_Default_, out usabilityEnableSubmission_, cousin_.EnableSubmission);
        DisableSmartSave = new SDisableSmartSave(out disableSmartSave_Current_, out disableSmartSave_Default_, out usabilityDisableSmartSave_, cousin_.DisableSmartSave);
        _SFeatures = new SFeature[]{EnableSubmission, DisableSmartSave};
      }
      public SVPURecover(SVPURecover old_) 
      : base(old_) 
      {
        // Builds new features from the old aspect's features, so the copy does not share feature
        // objects with old_.
        EnableSubmission = new SEnableSubmission(old_.EnableSubmission);
        DisableSmartSave = new SDisableSmartSave(old_.DisableSmartSave);
        _SFeatures = new SFeature[]{EnableSubmission, DisableSmartSave};
      } 
    #endregion
    }
//ENDREGION
}
