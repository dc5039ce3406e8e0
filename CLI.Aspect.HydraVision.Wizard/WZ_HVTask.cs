/*
 * Wizard task that chains five settings pages and redraws them when the settings change. The
 * constructor builds every step before linking any of them, because each Initialize call takes its
 * neighbours. Each step class keeps its form in a static field, so Refresh, Destroy_WZ and
 * Cleanup_WZ reach the forms through the classes rather than through these step instances. This
 * also means they act on forms created under any task instance.
 */
using VELVIVEX.CLI.Aspect.DeskMan.HydraVision.Shared;
using VELVIVEX.CLI.Aspect.Grid.HydraVision.Shared;
using VELVIVEX.CLI.Aspect.MDProp.HydraVision.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.HydraVision.Wizard
{
  internal sealed class WZ_HVTask : TaskHV
  {
    /// <summary>
    /// WZ_StepHVDialogControl compares InstanceName against this name. On an exact, case-sensitive
    /// match it passes showControls as false.
    /// </summary>
    internal const string             taskName   = "HV Setting";
    readonly WZ_StepHVGrid            stepGrid;
    readonly WZ_StepHVWndMaxBehavior  stepWndMax;
    readonly WZ_StepHVDialogControl   stepDialogControl;
    readonly WZ_StepPreserveAppPosSize  stepPreserveAppPosSize;
    readonly WZ_StepHVMultiDesk       stepMultiDesk;


    internal WZ_HVTask ( WZ_HV           iWZAspect,
                         StringHolder    s,
                         SHydraGrid       sHydraGrid,
                         SDeskMan    sDeskMan,
                         SMDProp     sMDProp)
      : base(iWZAspect, s, taskName, sHydraGrid, sDeskMan, sMDProp)
    {
      Title_                  = s.lblHVTaskTitle.Text;

      IWZAspect_              = iWZAspect;

      stepGrid                = new WZ_StepHVGrid         (s, sHydraGrid);
      stepPreserveAppPosSize  = new WZ_StepPreserveAppPosSize (s, sDeskMan);
      stepWndMax              = new WZ_StepHVWndMaxBehavior   (s, sDeskMan);
      stepDialogControl       = new WZ_StepHVDialogControl    (s, sDeskMan);
      stepMultiDesk           = new WZ_StepHVMultiDesk    (s, sMDProp);

      // The chain runs grid, preserve position and size, maximize behaviour, dialog control,
      // multi-desk. A null neighbour marks the start and the end of the chain.
      stepGrid.                 Initialize(null,                stepPreserveAppPosSize);
      stepPreserveAppPosSize.Initialize    (stepGrid,           stepWndMax);
      stepWndMax.Initialize               (stepPreserveAppPosSize,  stepDialogControl);
      stepDialogControl.Initialize        (stepWndMax, stepMultiDesk);
      stepMultiDesk.Initialize            (stepDialogControl,  null);

      Description_            = new string[] {s.lblHVTaskInfoLine.Text};
      FirstStep_              = stepGrid;
    }


    /// <summary>
    /// The forms are static per step class, so one refresh updates a page whichever step instance
    /// showed it. A change refreshes only the page in view: a form exists once its step has been shown
    /// (the grid's until it is hidden), and Populate shows the page, so a hidden one would show again
    /// under the current step.
    /// </summary>
    internal override void Refresh(SAspect s)
    {
          if      (typeof(SHydraGrid) == s.GetType())
          {
            WZ_StepHVGrid         .form?.Populate(s);
          }
          else if (typeof(SDeskMan) == s.GetType())
          {
            // The three desk-manager pages share one snapshot type, so each of them that is
            // visible is repopulated from the same snapshot.
            if (WZ_StepHVWndMaxBehavior.form?.Visible == true) WZ_StepHVWndMaxBehavior.form.Populate(s);
            if (WZ_StepHVDialogControl .form?.Visible == true) WZ_StepHVDialogControl .form.Populate(s);
            if (WZ_StepPreserveAppPosSize.form?.Visible == true) WZ_StepPreserveAppPosSize.form.Populate(s);
        }
          else if (typeof(SMDProp) == s.GetType())
          {
            if (WZ_StepHVMultiDesk    .form?.Visible == true) WZ_StepHVMultiDesk    .form.Populate(s);
        }
    }


    /// <summary>
    /// Only forms that were created are destroyed. Their static fields are not cleared here;
    /// disposal is left to Cleanup_WZ through each step class's Cleanup.
    /// </summary>
    internal void Destroy_WZ()
    {
      if (WZ_StepHVGrid         .form != null)
      {
          WZ_StepHVGrid         .form.Destroy();
      }

      if (WZ_StepHVWndMaxBehavior.form != null)
      {
          WZ_StepHVWndMaxBehavior.form.Destroy();
      }

      if (WZ_StepHVDialogControl .form != null)
      {
        WZ_StepHVDialogControl .form.Destroy();
      }

      if (WZ_StepPreserveAppPosSize.form != null)
      {
        WZ_StepPreserveAppPosSize.form.Destroy();
      }

      if (WZ_StepHVMultiDesk    .form != null)
      {
        WZ_StepHVMultiDesk    .form.Destroy();
      }
    }

    /// <summary>
    /// This is static, so it releases forms left by any task instance.
    /// </summary>
    internal static void Cleanup_WZ()
    {
      WZ_StepHVGrid         .Cleanup();
      WZ_StepHVWndMaxBehavior.Cleanup();
      WZ_StepHVDialogControl .Cleanup();
      WZ_StepPreserveAppPosSize.Cleanup();
      WZ_StepHVMultiDesk    .Cleanup();
    }
  }
}
