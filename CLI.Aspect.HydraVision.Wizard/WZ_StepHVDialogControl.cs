/*
 * Wizard step for the dialog-control page. It uses one DialogControlForm held in a static field,
 * which is added to the wizard's plug-in panel the first time it is needed. Each show repopulates
 * the form from the current desk-manager snapshot. Hiding while moving forward applies the runtime
 * settings first.
 */
using System;
using VELVIVEX.CLI.Aspect.DeskMan.HydraVision.Shared;
using VELVIVEX.CLI.Aspect.Grid.HydraVision.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.HydraVision.Wizard
{
  internal sealed class WZ_StepHVDialogControl : Step
  {
    internal static DialogControlForm      form;
    StringHolder            s;
    SDeskMan                sDesk;

    internal WZ_StepHVDialogControl(StringHolder stringHolder, SDeskMan sDeskMan)
    : base("HVDialogControl")
    {
      s          = stringHolder;
      sDesk      = sDeskMan;
    }


    public override void ShowStep(ITask iTask)
    {
      DateTime enter    = DateTime.Now;
      try
      {
        if (form         == null)
        {
                          form            = new DialogControlForm(iTask.IWZAspect, s);
          IWZAspect iWZAspect         = iTask.IWZAspect;
          System.Windows.Forms.Panel panel              = iWZAspect.PlugInPanel;
                          panel.Controls.Add(form);
        }

        string name                       = iTask.InstanceName;
        // Example: a task named exactly "HV Setting" makes Compare return 0, so showControls is
        // false. Any other name, including one that differs only in case, gives true.
        bool   showControls               = string.Compare(name, WZ_HVTask.taskName, false, System.Globalization.CultureInfo.InvariantCulture) == 0 ? false : true;
                          // The snapshot is read fresh from the aspect on every show, not taken
                          // from the one given to the constructor.
                          form.Populate                   (sDesk.IAspect.Get() as SDeskMan, showControls);
      }
      catch (Exception e)
      {
        LogMessages.Exception(e);
      }
    }

    internal void Initialize(Step backStep, Step foreStep)
    {
      // A form left over from an earlier task is destroyed and disposed here. The next ShowStep
      // then builds a new one for the current task's aspect.
      if (form != null)
      {
                          form.Destroy      ();
                          form.Dispose      ();
                          form              = null;
      }
                          Title_             = s.lblDialogControlStepTitle.Text;
                          Description_       = new string[] {s.lblDialogControlStepSubtitle.Text};
                          InitializeSteps    (backStep, foreStep);
    }

    public sealed override void HideStep(ITask iTask, bool movingForward)
    {
      // Backing out does not apply anything; only forward moves commit the settings.
      if (movingForward) WZUI.Runtime.Apply();

      if (form          != null) form.Destroy();
    }

    internal static void Cleanup()
    {
      if (form != null)
      {
        form.Dispose();
        form                          = null;
      }
    }
  }
}
