/*
 * Drives the colour correction page for the LCD aspect through one
 * DeviceProperty2ColourCorrectionForm held in a static field. All instances share this form, and
 * it is created without any args from this aspect. The first Show builds it and adds it to the
 * current instance's draw area; later calls show, hide or reset that same form for the given leaf.
 * Cleanup_DB disposes the form so the next Show builds a new one.
 */
using System.Windows.Forms;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.DeviceLCD2.Graphics.Shared;
using SharedDashboard = VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceLCD2.Graphics.Dashboard
{
  //==================================================
  // class DB_DeviceLCD2ColourCorrectionControl
  // Device LCD 2 Avivo Control GUI
  //==================================================

  internal sealed class DB_DeviceLCD2ColourCorrectionControl : DB_DeviceLCD2Control
  {
    //==================================================

    private  static SharedDashboard.DeviceProperty2ColourCorrectionForm MainForm;

    //==================================================

    public DB_DeviceLCD2ColourCorrectionControl(string name_) : base(name_) { }

    //==================================================

    public sealed override void Show(IDBTreeNodeLeaf nodeToShow_)
    {
      // Parameter check
      if (nodeToShow_ == null)
      {
        Services.ReportNullArgumentAndThrowException("nodeToShow");
      }

      // Needs Initialize_DB to have run since the last Destroy_DB, because the draw area comes
      // from these args.
      if (this.deviceLCDControlArgs == null)
      {
        Services.ReportNullObjectAndThrowException(nameof(this.deviceLCDControlArgs));
      }

      // Do the one time initializing...
      if (DB_DeviceLCD2ColourCorrectionControl.MainForm == null)
      {
        // Created once for all displays; it learns which display to present from the leaf passed
        // to Show.
        DB_DeviceLCD2ColourCorrectionControl.MainForm = new SharedDashboard.DeviceProperty2ColourCorrectionForm();

        // Added to the draw area of the instance that shows first; later instances reuse it as it
        // is.
        this.deviceLCDControlArgs.DrawArea.Controls.Add( DB_DeviceLCD2ColourCorrectionControl.MainForm );
      }

      DB_DeviceLCD2ColourCorrectionControl.MainForm.Show( nodeToShow_ );

    } // Show(IDBTreeNodeLeaf nodeToSHow_)

    //==================================================

    public sealed override void Hide(IDBTreeNodeLeaf nodeToHide_)
    {
      // Parameter check
      if (nodeToHide_ == null)
      {
        Services.ReportNullArgumentAndThrowException("nodeToHide");
      }

      // Hide control
      DB_DeviceLCD2ColourCorrectionControl.MainForm.Hide(nodeToHide_);

    } // Hide(IDBTreeNodeLeaf nodeToHide_)

    //==================================================

    public sealed override void SetDefaults(IDBTreeNodeLeaf node_)
    {
      // Resets the shared form to its defaults.
      DB_DeviceLCD2ColourCorrectionControl.MainForm.SetDefaults();
    }

    //==================================================

    static internal void Cleanup_DB()
    {
      // The null check makes repeated cleanup harmless, and the next Show builds a new form.
      if (DB_DeviceLCD2ColourCorrectionControl.MainForm != null)
      {
        DB_DeviceLCD2ColourCorrectionControl.MainForm.Dispose();
        DB_DeviceLCD2ColourCorrectionControl.MainForm = null;
      }
    }

    //==================================================

    protected internal sealed override void Control_Destroy() { }
    //==================================================

  } //class DB_DeviceLCD2ColourCorrectionControl
}
