/*
 * Base for the two LCD page controls, holding the args they draw with. Initialize_DB checks and
 * stores the args, Destroy_DB clears them, and Control_Destroy lets a subclass add its own
 * teardown. Subclasses hide the static Cleanup_DB with their own versions.
 */
using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;

using EnginesGraphicsAspect = VELVIVEX.CLI.Aspect.DeviceLCD2.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceLCD2.Graphics.Dashboard
{
  //==================================================
  // class DB_DeviceLCD2Control
  // Device LCD 2 Control GUI base
  //==================================================

  internal abstract class DB_DeviceLCD2Control : DBControls
  {
    //==================================================

    protected DB_DeviceLCD2ControlArgs deviceLCDControlArgs;

    //==================================================

    protected internal abstract void Control_Destroy();

    /// <summary>
    /// The name is passed on to the dashboard control base.
    /// </summary>
    internal DB_DeviceLCD2Control(string name_) : base(name_) { }

    //==================================================

    internal void Initialize_DB(DB_DeviceLCD2ControlArgs deviceLCDControlArgs_)
    {
      // Test to make sure we do have arguments to pass...
      if (deviceLCDControlArgs_ == null)
      {
        // Each check reports and throws, so the args are stored only when none of the aspect, draw
        // area or string holder is null.
        Services.ReportNullArgumentAndThrowException("_deviceLCDControlArgs");
      }

      // Test the parameters...
      if (deviceLCDControlArgs_.stringHolder == null)
      {
        Services.ReportNullArgumentAndThrowException("_deviceLCDControlArgs.stringHolder");
      }

      // Test the parameters...
      if (deviceLCDControlArgs_.DrawArea == null)
      {
        Services.ReportNullArgumentAndThrowException("_deviceLCDControlArgs.drawArea");
      }

      // Test the parameters...
      if (deviceLCDControlArgs_.iDBAspect == null)
      {
        Services.ReportNullArgumentAndThrowException("_deviceLCDControlArgs.iDBAspect");
      }

      // DB_DeviceLCD2 passes the same args object to both controls, so changes to its fields are
      // seen by both.
      this.deviceLCDControlArgs = deviceLCDControlArgs_;
    }


    //=================================================

    internal void Destroy_DB()
    {
      // Just set the fields to null
      this.deviceLCDControlArgs.stringHolder = null;
      // Needs a prior Initialize_DB, since it reads deviceLCDControlArgs. Clearing fields of the
      // shared args object also clears them for the other control.
      this.deviceLCDControlArgs.DrawArea = null;
      this.deviceLCDControlArgs = null;

      // concrete specific... optional
      this.Control_Destroy();
    }

    //==================================================

    static internal void Cleanup_DB()
    {
      // The base version always throws. DB_DeviceLCD2.Cleanup_DB calls each subclass's own static
      // Cleanup_DB instead.
      Services.ReportErrorAndThrowException("Cleanup_DB is not implemented for this control!");
    }
    //==================================================
  } //class DB_DeviceLCD2Control

} //namespace VELVIVEX.CLI.Aspect.DeviceLCD2.Graphics.Dashboard
