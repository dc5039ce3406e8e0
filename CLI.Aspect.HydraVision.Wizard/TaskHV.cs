/*
 * Base for wizard tasks that redraw their pages when the grid, desk-manager or multi-desk snapshot
 * changes. The constructor stores each snapshot twice, as the source to subscribe to and as the
 * last-seen baseline. PrepareTask attaches one shared delegate to each aspect's ValueChanges and
 * DiscontinueTask detaches it, so the two calls must alternate. NotifyeeValueChanges sorts an
 * incoming snapshot by exact type, keeps it only if it is newer than the baseline, and passes it
 * to the derived Refresh.
 */
using VELVIVEX.CLI.Aspect.DeskMan.HydraVision.Shared;
using VELVIVEX.CLI.Aspect.Grid.HydraVision.Shared;
using VELVIVEX.CLI.Aspect.MDProp.HydraVision.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.HydraVision.Wizard
{
  internal abstract class TaskHV : Task, IObserveValueChanges
  {
    /// <summary>
    /// Receives a snapshot already known to be newer than the last one of its type.
    /// </summary>
    internal abstract void Refresh(SAspect s);

    public void NotifyeeValueChanges(INamed sender, SCCAA sCCAANew)
    {
      // The runtime types are compared exactly, so a subclass of any of the three snapshot types
      // matches no branch and is dropped.
      if      (typeof(SHydraGrid) == sCCAANew.GetType())
      {
        SHydraGrid hg   = sCCAANew as SHydraGrid;
           // A stale or repeated snapshot is ignored. A newer one becomes the baseline before
           // Refresh, so later comparisons are made against it.
           if (hg.IsNewerThan(sOldGrid))
            {
              sOldGrid = hg;
              Refresh (hg);
            }
      }
      else if (typeof(SDeskMan) == sCCAANew.GetType())
      {
        SDeskMan hg   = sCCAANew as SDeskMan;
           if (hg.IsNewerThan(sOldDesk))
            {
              sOldDesk = hg;
              Refresh (hg);
            }
      }
      else if (typeof(SMDProp) == sCCAANew.GetType())
      {
        SMDProp hg   = sCCAANew as SMDProp;
           if (hg.IsNewerThan(sOldMD))
            {
              sOldMD = hg;
              Refresh (hg);
            }
      }
    }

    internal TaskHV(  IWZAspect        iWZAspect,
                      StringHolder     stringHolder,
                      string           myName,
                      SHydraGrid        sHydraGrid,
                      SDeskMan     sDeskMan,
                      SMDProp      sMDProp)
      : base(myName)
    {
      if (iWZAspect    == null) LogMessages.ReportNullArgumentAndThrowException("iWZAspect");
      if (stringHolder == null) LogMessages.ReportNullArgumentAndThrowException("stringHolder");

              IWZAspect_         = iWZAspect;
              sGrid              = sHydraGrid;
              sOldGrid           = sHydraGrid;
              sDesk              = sDeskMan;
              sOldDesk           = sDeskMan;
              sMD                = sMDProp;
              sOldMD             = sMDProp;
              // The delegate is built once and kept, so DiscontinueTask removes the same instance
              // PrepareTask added. A newly built delegate has a different target and would not
              // match.
              gridNotify         = new NotifyCCAA(new ValueChanges(this).NotifyValueChanges);
    }

    NotifyCCAA    gridNotify;
    bool connected = false;
    SHydraGrid     sGrid;
    SHydraGrid     sOldGrid;
    SDeskMan  sDesk;
    SDeskMan  sOldDesk;
    SMDProp   sMD;
    SMDProp   sOldMD;

    public sealed override void PrepareTask()
    {
      // A second PrepareTask without a DiscontinueTask in between is reported as an error instead
      // of subscribing twice.
      if (!connected)
      {
          connected = true;
          sGrid.   IAspect.ValueChanges   += gridNotify;
          sDesk.   IAspect.ValueChanges   += gridNotify;
          sMD.     IAspect.ValueChanges   += gridNotify;
      }
      else LogMessages.ReportErrorAndThrowException ("Attempted to connect more than once");
    }


    public sealed override void DiscontinueTask()
    {
      if (connected)
      {
          connected = false;

          sGrid.   IAspect.ValueChanges   -= gridNotify;
          sDesk.   IAspect.ValueChanges   -= gridNotify;
          sMD.     IAspect.ValueChanges   -= gridNotify;
      }
      else LogMessages.ReportErrorAndThrowException ("Attempted to disconnect more than once");
    }

  } // class TaskHV
} // namespace
