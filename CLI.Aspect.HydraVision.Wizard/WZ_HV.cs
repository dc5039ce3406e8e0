/*
 * Wizard aspect for the HydraVision settings, added to an adapter only when its grid, desk-manager
 * and multi-desk aspects are all present. Check creates it. Initialize_Client later supplies the
 * host panel, menu text and icon, creates the single WZ_HVTask and exposes it as the only easy
 * task. Destroy_Client tears this down once. Text and images come from one StringHolder shared by
 * every instance, and Cleanup_WZ releases it along with the step forms' static state.
 */
using System;
using System.Windows.Forms;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.HydraVision.Shared;
using VELVIVEX.CLI.Aspect.DeskMan.HydraVision.Shared;
using VELVIVEX.CLI.Aspect.Grid.HydraVision.Shared;
using VELVIVEX.CLI.Aspect.MDProp.HydraVision.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.HydraVision.Wizard
{
  public class WZ_HV : WZAspect
  {
    private static StringHolder _stringHolder;

    /// <summary>
    /// The holder is created lazily on first read. The setter disposes the current holder before
    /// replacing it, so assigning null (as Cleanup_WZ does) frees it, and the next read builds a
    /// new one.
    /// </summary>
    private static StringHolder stringHolder
    {
      get
      {
        if (_stringHolder == null) _stringHolder       = new StringHolder();
        if (_stringHolder == null) LogMessages.ReportNullObjectAndThrowException("_stringHolder");

        return _stringHolder;
      }

      set
      {
        if (_stringHolder != null) _stringHolder.Dispose();
        _stringHolder                                  = value;
      }
    }

    WZ_HVTask            taskHV;
    bool                 destroyed      = false;

    SHydraGrid         sGrid;

    SDeskMan      sDesk;

    SMDProp          sMD;

    int destroyIndex;

    /// <summary>
    /// The grid snapshot serves as this aspect's own SAspect, and the base class is keyed by the
    /// grid's aspect name.
    /// </summary>
    internal WZ_HV(HAdapter adapter, SHydraGrid sHydraGrid, SDeskMan sDeskMan, SMDProp sMDProp)
      : base(SHydraGrid.AspectName, adapter, SHVCaste.CasteName)
    {
      if (sHydraGrid == null) LogMessages.ReportNullArgumentAndThrowException("sHydraGrid");
      if (sDeskMan   == null) LogMessages.ReportNullArgumentAndThrowException("sDeskMan");
      if (sMDProp    == null) LogMessages.ReportNullArgumentAndThrowException("sMDProp");

                              SAspect        = sHydraGrid;
                              sGrid          = sHydraGrid;
                              sDesk          = sDeskMan;
                              sMD            = sMDProp;

                              destroyIndex   = -1;
    }

    public static void Check(HAdapter adapter)
    {
      System.Diagnostics.Trace.WriteLine("WZ_HV.Check() called");
      if (adapter == null) LogMessages.ReportNullArgumentAndThrowException("adapter");
      
      try
      {
        WZ_HV wZ_HV;

        SAdapter sAdapter = adapter.SAdapter;
        if (sAdapter == null) LogMessages.ReportNullObjectAndThrowException("sAdapter");

        IAdapter iAdapter = sAdapter.IAdapter;
        if (iAdapter == null) LogMessages.ReportNullObjectAndThrowException("iAdapter");


        // Each as cast yields null for an aspect that is missing or of another type. Either case
        // skips creation below without an error.
        SHydraGrid    sHydraGrid = iAdapter.GetSAspect(SHydraGrid.AspectName) as SHydraGrid;
        SDeskMan      sDeskMan   = iAdapter.GetSAspect(SDeskMan.AspectName)   as SDeskMan;
        SMDProp       sMDProp    = iAdapter.GetSAspect(SMDProp.AspectName)    as SMDProp;


        if (sHydraGrid != null && sDeskMan != null && sMDProp != null)
        {
                  wZ_HV = new WZ_HV(adapter, sHydraGrid, sDeskMan, sMDProp);
                  adapter.AspectList.Add(wZ_HV);
        }
      }
      catch (Exception e)
      {
        // Any failure in the lookups, including the null reports above, arrives here and is passed
        // on through the log helper.
        LogMessages.ReportExceptionAndThrowException(e);
      }
    }

    /// <summary>
    /// The destroyed flag makes a second call do nothing. The task destroys its forms first, then
    /// the task list is cleared and the snapshot references are dropped.
    /// </summary>
    public sealed override void Destroy_Client()
    {
      if (!destroyed)
      {
      if (taskHV != null)
      {
        taskHV.Destroy_WZ ();
        taskHV              = null;
      }

      SetTasksToZeroTasks();

      sGrid                 = null;
      sDesk                 = null;
      sMD                   = null;
      
      PlugInPanel_          = null;
      destroyed             = true;
      }
    }
    
    public override void Destroy()
    {
    }

    public static void Cleanup()
    {
    }

    /// <summary>
    /// Records the given index, then exposes the task again.
    /// </summary>
    private void Initialize_WZ(int _destroyIndex)
    {
                              destroyIndex   = _destroyIndex;
                              Initialize_WZ();
    }

    public sealed override void Initialize_Client(Panel plugInPanel)
    {
      if (plugInPanel == null) LogMessages.ReportNullArgumentAndThrowException("plugInPanel");

                              PlugInPanel_   = plugInPanel;

                              MenuText_      = stringHolder.lblstrHVConfig.Text;
                              MenuIcon_      = stringHolder.pbMenuItem.Image;
                              // The task must exist before Initialize_WZ, because DoExposeMe
                              // copies taskHV into EasyTasks_.
                              taskHV         = new WZ_HVTask(this, stringHolder, sGrid, sDesk, sMD);
                              destroyIndex   = -1;

                              Initialize_WZ();
    }

    public void Initialize_WZ()
    {
      // The constant is true, so DoExposeMe is the branch taken.
      const bool define_HV_WZ = true;
      if (define_HV_WZ) DoExposeMe    ();
      else              DoNotExposeMe ();
    }

    internal void DoNotExposeMe ()
    {
    }

    internal void DoExposeMe    ()
    {
                              EasyTasks_ = new Task[1]
                              {
                                         taskHV
                              };
    }

    public static void Cleanup_WZ()
    {
      stringHolder          = null;
      WZ_HVTask.Cleanup_WZ();
    }
  }
}
