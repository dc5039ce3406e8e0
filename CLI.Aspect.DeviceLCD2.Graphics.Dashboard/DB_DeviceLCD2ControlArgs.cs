/*
 * Plain holder that DB_DeviceLCD2 passes to its page controls, carrying the aspect, the panel to
 * draw into and the shared string holder. All fields start null and are filled in
 * Initialize_Client.
 */
using System;
using System.Windows.Forms;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Client.Shared;
using System.Security.Permissions;
using System.Drawing;

namespace VELVIVEX.CLI.Aspect.DeviceLCD2.Graphics.Dashboard
{
  //==================================================
  // class DB_DeviceLCD2ControlArgs
  //==================================================
  sealed internal class DB_DeviceLCD2ControlArgs
    //==================================================
  {
    internal IDBAspect iDBAspect;
    internal Panel DrawArea;
    internal StringHolder stringHolder;
    //==================================================
    internal
    DB_DeviceLCD2ControlArgs()
    {
      this.stringHolder = null;
      this.DrawArea = null;
      this.iDBAspect = null;
    }
    //==================================================

    internal
    Boolean AreFieldsNull()
    {
      // True when any one field is null; for example, after Destroy_DB has cleared DrawArea and
      // stringHolder.
      return (this.iDBAspect == null || this.DrawArea == null || null == stringHolder);
    }
    //==================================================
  } // ControlArgs
}
