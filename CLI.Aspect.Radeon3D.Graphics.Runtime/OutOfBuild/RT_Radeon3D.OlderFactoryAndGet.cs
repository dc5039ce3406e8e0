namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Runtime
{
  using Caste.Graphics.Runtime.Shared.Private;

  using Foundation;
  using Aspect.Radeon3D.Graphics.Shared;
  #region INHERITS RT_Radeon3D

  /// <summary>
  /// Provides RT_AspectRadeon3D Aspect.
  /// </summary>
  public sealed partial class RT_Radeon3D : RT_GraphicsAspect
  {
    #region LOCAL DATA

    // Create local instance of SRadeon3D for default management.
    private SRadeon3D sRadeon3D;

    #endregion
  
    #region INLINE STATIC DATA

    /// <summary>
    /// This field is not read or written in this file; the reset of the TAA_D3D setting goes
    /// through sRadeon3D.TAA_D3D instead.
    /// </summary>
    private readonly Secured<AdaptiveAntiAliasingControlState, Value_DEE> taaD3D;

    #endregion

    #region OVERRIDES Radeon3D

    /// <summary>
    /// Method performs the management default request handing.
    /// </summary>
    protected override void DoFactory()
    {
      // Runs before any Requested value is written, so DoApply below only sees the defaults set in
      // this method and nothing pending from before.
      DoCancel();

      // If the default request policy has been set...
      if (sRadeon3D.Main.Usability.Accessible != Privilege.NotAccessible &&
          !sRadeon3D.Main.Control.AtDefault())
        sRadeon3D.Main.Control.Requested = sRadeon3D.Main.Control.Default;

      // If the default request policy has been set...
      if (sRadeon3D.AA.Usability.Accessible != Privilege.NotAccessible)
      {
        // Inside an accessible group each member is checked on its own, so a group with some
        // members at default only has the others reset.
        if (!sRadeon3D.AA.Control.AtDefault())
          sRadeon3D.AA.Control.Requested = sRadeon3D.AA.Control.Default;

        // Sample count is reset apart from the control, so it returns to default even when the
        // control itself already matches.
        if (!sRadeon3D.AA.Samples.AtDefault())
          sRadeon3D.AA.Samples.Requested = sRadeon3D.AA.Samples.Default;
      }

      // If the default request policy has been set...
      if (sRadeon3D.EQAA.Usability.Accessible != Privilege.NotAccessible &&
          !sRadeon3D.EQAA.Control.AtDefault())
        sRadeon3D.EQAA.Control.Requested = sRadeon3D.EQAA.Control.Default;

      //***  If the default request policy has been set...
      if (sRadeon3D.AAF.Usability.Accessible != Privilege.NotAccessible && !sRadeon3D.AAF.Filter.AtDefault())
        sRadeon3D.AAF.Filter.Requested = sRadeon3D.AAF.Filter.Default;

      // If the default request policy has been set...
      if (sRadeon3D.AF.Usability.Accessible != Privilege.NotAccessible)
      {
        // The filtering control, sample count and high quality control are checked one by one
        // within the one access check for the group.
        if (!sRadeon3D.AF.Control.AtDefault())
          sRadeon3D.AF.Control.Requested = sRadeon3D.AF.Control.Default;

        if (!sRadeon3D.AF.Samples.AtDefault())
          sRadeon3D.AF.Samples.Requested = sRadeon3D.AF.Samples.Default;

        if (!sRadeon3D.AF.hqControl.AtDefault())
          sRadeon3D.AF.hqControl.Requested = sRadeon3D.AF.hqControl.Default;
      }

      // If the default request policy has been set...
      if (sRadeon3D.TL.Usability.Accessible != Privilege.NotAccessible && !sRadeon3D.TL.Control.AtDefault())
        sRadeon3D.TL.Control.Requested = sRadeon3D.TL.Control.Default;

      // If the default request policy has been set...
      if (sRadeon3D.VS_OGL.Usability.Accessible != Privilege.NotAccessible && !sRadeon3D.VS_OGL.Control.AtDefault())
        sRadeon3D.VS_OGL.Control.Requested = sRadeon3D.VS_OGL.Control.Default;

      // If the default request policy has been set...
      if (sRadeon3D.H3D.Usability.Accessible != Privilege.NotAccessible && !sRadeon3D.H3D.Control.AtDefault())
        sRadeon3D.H3D.Control.Requested = sRadeon3D.H3D.Control.Default;

      // If the default request policy has been set...
      if (sRadeon3D.TB_OGL.Usability.Accessible != Privilege.NotAccessible && !sRadeon3D.TB_OGL.Control.AtDefault())
        sRadeon3D.TB_OGL.Control.Requested = sRadeon3D.TB_OGL.Control.Default;

      // If the default request policy has been set...
      if (sRadeon3D.TAA_D3D.Usability.Accessible != Privilege.NotAccessible && !sRadeon3D.TAA_D3D.Control.AtDefault())
        sRadeon3D.TAA_D3D.Control.Requested = sRadeon3D.TAA_D3D.Control.Default;

      // If the default request policy has been set...
      if (sRadeon3D.MorphologicalFiltering.Usability.Accessible != Privilege.NotAccessible &&
          !sRadeon3D.MorphologicalFiltering.Control.AtDefault())
        sRadeon3D.MorphologicalFiltering.Control.Requested = sRadeon3D.MorphologicalFiltering.Control.Default;
 
      // If the default request policy has been set...
      if (sRadeon3D.CrossFireXPowerSettings.Usability.Accessible != Privilege.NotAccessible &&
          !sRadeon3D.CrossFireXPowerSettings.Control.AtDefault())
        sRadeon3D.CrossFireXPowerSettings.Control.Requested = sRadeon3D.CrossFireXPowerSettings.Control.Default;

      // If the default request policy has been set...
      if (sRadeon3D.SurfaceFormatReplacements.Usability.Accessible != Privilege.NotAccessible &&
          !sRadeon3D.SurfaceFormatReplacements.Control.AtDefault())
        sRadeon3D.SurfaceFormatReplacements.Control.Requested = sRadeon3D.SurfaceFormatReplacements.Control.Default;

      // If the default request policy has been set...
      if (sRadeon3D.TextureFilteringQuality.Usability.Accessible != Privilege.NotAccessible &&
          !sRadeon3D.TextureFilteringQuality.Control.AtDefault())
        sRadeon3D.TextureFilteringQuality.Control.Requested = sRadeon3D.TextureFilteringQuality.Control.Default;

      // If the default request policy has been set...
      if (sRadeon3D.CAI.Usability.Accessible != Privilege.NotAccessible && !sRadeon3D.CAI.Control.AtDefault())
        sRadeon3D.CAI.Control.Requested = sRadeon3D.CAI.Control.Default;

      // If the default request policy has been set...
      if (sRadeon3D.GI_D3D.Usability.Accessible != Privilege.NotAccessible && !sRadeon3D.GI_D3D.Control.AtDefault())
        sRadeon3D.GI_D3D.Control.Requested = sRadeon3D.GI_D3D.Control.Default;

      // If the default request policy has been set...
      if (sRadeon3D.AAA.Usability.Accessible != Privilege.NotAccessible)
      {
        // All four AAA values share one access check for the group; a group marked NotAccessible
        // keeps its current values.
        if (!sRadeon3D.AAA.AAAControl.AtDefault())
          sRadeon3D.AAA.AAAControl.Requested = sRadeon3D.AAA.AAAControl.Default;

        if (!sRadeon3D.AAA.AAAMethod.AtDefault())
          sRadeon3D.AAA.AAAMethod.Requested = sRadeon3D.AAA.AAAMethod.Default;

        if (!sRadeon3D.AAA.SSAAALevel.AtDefault())
          sRadeon3D.AAA.SSAAALevel.Requested = sRadeon3D.AAA.SSAAALevel.Default;

        if (!sRadeon3D.AAA.MSAAALevel.AtDefault())
          sRadeon3D.AAA.MSAAALevel.Requested = sRadeon3D.AAA.MSAAALevel.Default;
      }

      // If the default request policy has been set...
      if (sRadeon3D.AAMode.Usability.Accessible != Privilege.NotAccessible)
      {
        // The three AAMode values are reset apart from one another within the one access check.
        if (!sRadeon3D.AAMode.ASTTValue.AtDefault())
          sRadeon3D.AAMode.ASTTValue.Requested = sRadeon3D.AAMode.ASTTValue.Default;

        if (!sRadeon3D.AAMode.ASDValue.AtDefault())
          sRadeon3D.AAMode.ASDValue.Requested = sRadeon3D.AAMode.ASDValue.Default;

        if (!sRadeon3D.AAMode.ASEValue.AtDefault())
          sRadeon3D.AAMode.ASEValue.Requested = sRadeon3D.AAMode.ASEValue.Default;
      }

      // If the default request policy has been set...
      if (sRadeon3D.MultiVPULogo.Usability.Accessible != Privilege.NotAccessible)
      {
        // Unlike every other setting, the logo control has no AtDefault check, so its Requested
        // value is always set to Default whenever the group is accessible, even when it already
        // matches.
        sRadeon3D.MultiVPULogo.Control.Requested = sRadeon3D.MultiVPULogo.Control.Default;
      }

      // If the default request policy has been set...
      if (sRadeon3D.TessellationPerformance.Usability.Accessible != Privilege.NotAccessible)
      {
        // The three tessellation values are reset apart from one another, so any that already
        // match their defaults are left alone.
        if (!sRadeon3D.TessellationPerformance.LanletraControl.AtDefault())
          sRadeon3D.TessellationPerformance.LanletraControl.Requested = sRadeon3D.TessellationPerformance.LanletraControl.Default;

        if (!sRadeon3D.TessellationPerformance.UseAppControl.AtDefault())
          sRadeon3D.TessellationPerformance.UseAppControl.Requested = sRadeon3D.TessellationPerformance.UseAppControl.Default;

        if (!sRadeon3D.TessellationPerformance.Samples.AtDefault())
          sRadeon3D.TessellationPerformance.Samples.Requested = sRadeon3D.TessellationPerformance.Samples.Default;
      }

      // Applies every Requested value set above in one pass; settings that were already at default
      // or not accessible were left untouched and add nothing here.
      DoApply();
    }

    /// <summary>
    /// Method performs the management get request handing.
    /// </summary>
    protected override SCCAA DoGet()
    {
      // Returns a new SRadeon3D built from the live instance, so callers get a separate object
      // from the one DoFactory and DoApply work on; use DoRealGet when the live settings are
      // needed.
      return new SRadeon3D(sRadeon3D);
    }

    /// <summary>
    /// Method performs the management get request handing.
    /// </summary>
    protected sealed override SCCAA DoRealGet()
    {
      // Hands out the live instance itself, so any Requested value a caller sets here is seen by
      // the next DoApply; DoGet is the path that returns a separate object.
      return sRadeon3D;
    }
    #endregion
  }
  #endregion
}
