/*
 * Opens the configuration view for the display selected in the displays palette, then reports the
 * activity as finished at once. Start finds the graphics adapter driving that display and builds a
 * view key from the display's type and index. It passes the adapter index and that key to the
 * shared DB form. Start does all the work in one call and signals completion before returning, so
 * the canvas needs no modal state and Abort has nothing to undo.
 */
using System.Windows.Forms;
using System.Drawing;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using DMContext = VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
  class ActivityConfigureDisplay : Activity
  {
     #region FIELDS
    /// <summary>
    /// Key prefixes, one for each of the five DisplayType values that Start checks.
    /// </summary>
    internal const string DeviceCRT = "DeviceCRT";
    internal const string DeviceCV = "DeviceCV";
    internal const string DeviceDFP = "DeviceDFP";
    internal const string DeviceLCD = "DeviceLCD";
    internal const string DeviceTV = "DeviceTV";

    private IDBForm IDBForm_;
    #endregion FIELDS

    #region CONSTRUCTORS
    public ActivityConfigureDisplay(DMContext.IDisplayManagerCCAAContext dmContext, IDisplayManagerUIContext dmUIContext, ContentPanel contentPanel, PaletteInstructionArea paletteInstructionArea, CanvasInstructionArea canvasInstructionArea, DisplaysPalette displaysPalette, StringHolder1 stringHolder)
      : base(dmContext, dmUIContext, contentPanel, paletteInstructionArea, canvasInstructionArea, displaysPalette, stringHolder)
    {}
    #endregion CONSTRUCTORS

    #region PROPERTIES
    public override bool RequiresCanvasEnterModal
    {
      get { return false; }
    }

    #endregion PROPERTIES

    #region METHODS
    public override void Start()
    {
      Display display = DisplaysPalette_.SelectedItem;
      SGraphicsAdapter sAdapter = DmCCAAContext_.GetAdapterForEnabledDisplay(display.DisplayInfo);

      //create teh key for the dialog box to launch
      string keyDialogBox = "";
      // A display type outside these five leaves the prefix empty, so the key becomes "." followed
      // by the index.
      if (display.DisplayInfo.DisplayType == DisplayType.CRT)
        keyDialogBox = DeviceCRT;
      else if (display.DisplayInfo.DisplayType == DisplayType.CV)
        keyDialogBox = DeviceCV;
      else if (display.DisplayInfo.DisplayType == DisplayType.DFP)
        keyDialogBox = DeviceDFP;
      else if (display.DisplayInfo.DisplayType == DisplayType.LCD)
        keyDialogBox = DeviceLCD;
      else if (display.DisplayInfo.DisplayType == DisplayType.TV)
        keyDialogBox = DeviceTV;
      // Example: an LCD display with DisplayIndex 1 gives the key "DeviceLCD.1".
      keyDialogBox = keyDialogBox + "." + display.DisplayInfo.DisplayIndex;

      //CST BCD mode
      IDBForm_ = DBUI.IDBForm;
      // Arguments in order: user type OS, the form's caste name, the adapter index as text, the
      // display key, and an empty string.
      IDBForm_.SelectCurrentView(UserType.OS, IDBForm_.CasteName, sAdapter.Index.ToString(), keyDialogBox, "");

      SendOnFinished();
    }

    public override void Abort()
    {}
    /// <summary>
    /// Returns an empty drop-down, so this activity adds no context menu items.
    /// </summary>
    public override ToolStripDropDown GetMenu(object o)
    {
      ToolStripDropDown menu = new ToolStripDropDown();
      return menu;
    }
    #endregion METHODS
  }
}
