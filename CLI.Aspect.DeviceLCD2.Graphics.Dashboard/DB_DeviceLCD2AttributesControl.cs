/*
 * Drives the attributes page for the LCD aspect. It uses one DeviceLCDAttributes form held in a
 * static field, so all instances share it. The first Show builds the form and adds it to the draw
 * area, and later calls show, hide or reset that same form for the given tree leaf. Cleanup_DB
 * disposes the form so the next Show builds a new one.
 */
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.DeviceLCD2.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceLCD2.Graphics.Dashboard
{
  //==================================================
    // class DB_DeviceLCD2AttributesControl
  // Device LCD 2 Attributes Control GUI
  //==================================================

  internal sealed class DB_DeviceLCD2AttributesControl : DB_DeviceLCD2Control
  {
    //==================================================

    private static DeviceLCDAttributes MainForm;

    //==================================================

    internal DB_DeviceLCD2AttributesControl(string name_) : base(name_) { }

    //==================================================

    public sealed override void Show(IDBTreeNodeLeaf nodeToShow_)
    {
      // Parameter check
      if (nodeToShow_ == null)
      {
        Services.ReportNullArgumentAndThrowException(nameof(nodeToShow_));
      }

      // Args are set by Initialize_DB and cleared by Destroy_DB, so Show needs Initialize_DB to
      // have run since the last destroy.
      if (this.deviceLCDControlArgs == null)
      {
        Services.ReportNullObjectAndThrowException(nameof(this.deviceLCDControlArgs));
      }

      if (this.deviceLCDControlArgs.iDBAspect == null)
      {
        // When the args have no aspect, the aspect owning the node's root is used.
        this.deviceLCDControlArgs.iDBAspect = nodeToShow_.Root.IDBAspect;
      }

      // Do the one time initializing...
      if (DB_DeviceLCD2AttributesControl.MainForm == null)
      {
        // The form is built from the args of whichever instance shows first; later instances reuse
        // it, including the draw area it was added to.
        DB_DeviceLCD2AttributesControl.MainForm = new DeviceLCDAttributes(deviceLCDControlArgs);

        this.deviceLCDControlArgs.DrawArea.Controls.Add(DB_DeviceLCD2AttributesControl.MainForm);
      }

      // The form is told which leaf to show, so one form serves every display's attributes leaf.
      DB_DeviceLCD2AttributesControl.MainForm.Show(nodeToShow_);

    }// Show(IDBTreeNodeLeaf nodeToSHow_)

    //==================================================

    public sealed override void Hide(IDBTreeNodeLeaf nodeToHide_)
    {
      // Parameter check
      if (nodeToHide_ == null)
      {
        Services.ReportNullArgumentAndThrowException(nameof(nodeToHide_));
      }

      // Hide control
      DB_DeviceLCD2AttributesControl.MainForm.Hide(nodeToHide_);

    } // Hide(IDBTreeNodeLeaf nodeToHide_)

    //==================================================

    public sealed override void SetDefaults(IDBTreeNodeLeaf node_)
    {
      // Resets the shared form to its defaults.
      DB_DeviceLCD2AttributesControl.MainForm.SetToDefault();
    }

    //==================================================

    static internal void Cleanup_DB()
    {
      // The null check makes repeated cleanup harmless, and the next Show builds a new form.
      if (DB_DeviceLCD2AttributesControl.MainForm != null)
      {
        DB_DeviceLCD2AttributesControl.MainForm.Dispose();
        DB_DeviceLCD2AttributesControl.MainForm = null;
      }
    }

    //==================================================

    protected internal sealed override void Control_Destroy() { }
    //==================================================

  } //class DB_DeviceLCD2AttributesControl : DB_DeviceLCD2Control

}
