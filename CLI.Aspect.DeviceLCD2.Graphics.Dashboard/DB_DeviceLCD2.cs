/*
 * Adds one dashboard aspect for each notebook panel display found on a graphics adapter, and runs
 * the two settings pages shown for it. Check scans the adapter's displays and builds an instance
 * for each LCD display that has a matching aspect. The constructor creates that instance's
 * localisation keys and finds out whether the panel is integrated. Initialize_Client builds and
 * registers the menu texts, prepares the attributes and colour correction controls and subscribes
 * to value updates, and BuildTreeForAdvancedView then adds both pages under the given root.
 * Destroy_Client undoes the per-client work, while the static Cleanup_DB releases the string
 * holder and forms that all instances share.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using EnginesGraphicsAspect = VELVIVEX.CLI.Aspect.DeviceLCD2.Graphics.Shared;
using System.Collections.ObjectModel;

namespace VELVIVEX.CLI.Aspect.DeviceLCD2.Graphics.Dashboard
{
  //==================================================
  // class DB_DeviceLCD2
  // Device LCD 2 Aspect GUI
  //==================================================

  public sealed class DB_DeviceLCD2 : DBAspect
  {
    #region object specific Constants definition

    // Context sensitive help file links
    private const string DEVICELCD_ATTRIBUTES_HELP = "DeviceLCD_Attributes";
    /// <summary>
    /// Help keys, one per page, passed with each leaf to aspectRoot_.Add.
    /// </summary>
    private const string DEVICELCD_COLOURCORRECTION_HELP = "DeviceLCD_AvivoColor";

    /// <summary>
    /// Form name passed to the page control constructors in Initialize_Client.
    /// </summary>
    private const string ATTRIBUTES_FORM = "DeviceLCD2AttributesForm";
    private const string COLOURCORRECTION_FORM = "DeviceLCD2AttributesForm";

    private const string ADV_NAME_ROOT_SUB = "ADV: LCD Panel Properties (root.sub)";
    /// <summary>
    /// Node names given to aspectRoot_.Add for the attributes and colour pages.
    /// </summary>
    private const string ADV_NAME_ROOT_SUB_ATT_LEAF = "ADV: LCD Panel Properties -> Attributes (root.sub.leaf)";
    private const string ADV_NAME_ROOT_SUB_CC_LEAF = "ADV: LCD Panel Properties -> Color CLARITY(tm)";
    private const String Dashboard_Name = "Dashboard";
    #endregion

    #region members
    /// <summary>
    /// Set by Initialize_Client to the panel that the page controls draw into.
    /// </summary>
    private Panel DrawArea;
    private SCaste sCaste;
    private SGraphicsCaste sGraphicsCaste;
    private SGraphicsAdapter sGraphicsAdapter;
    private IGraphicsCaste iGraphicsCaste;
    /// <summary>
    /// LCDRoot holds the attributes leaf and LCDColourLeaf the colour leaf. Both stay null until
    /// BuildTreeForAdvancedView runs, and the update handler tests LCDRoot for null so it does
    /// nothing before the tree exists.
    /// </summary>
    private IDBTreeNodeLeaf LCDRoot;
    private IDBTreeNodeLeaf LCDColourLeaf;

    //==================================================
    private static StringHolder _stringHolder = null;
    /// <summary>
    /// Static, so every instance and both page controls use one holder; reading it creates the
    /// holder on first use.
    /// </summary>
    private static StringHolder stringHolder
    {
      get
      {
        if (_stringHolder == null)
        {
          _stringHolder = new StringHolder();
        }
        if (_stringHolder == null)
        {
          Services.ReportNullObjectAndThrowException(nameof(_stringHolder));
        }
        return _stringHolder;
      }
      set
      {
        // Only a null assignment disposes the held instance, which is how Cleanup_DB releases it;
        // the next read then builds a new holder.
        if (value == null && _stringHolder != null)
        {
          _stringHolder.Dispose();
        }
        _stringHolder = value;
      }
    }
    //==================================================

    private readonly NotifyCCAA lcdNotifyAspectValueUpdated;

    /// <summary>
    /// Guards the ValueUpdated subscription so repeated Initialize_Client calls add the handler
    /// once and Destroy_Client removes it once.
    /// </summary>
    private Boolean hasRegisteredAspectValueUpdated;
    //==================================================
    private DB_DeviceLCD2Control attributesControl;
    private DB_DeviceLCD2Control colourCorrectionControl;
    /// <summary>
    /// Set by CheckIntegratedLCD; it selects which menu text, icon and banner are used.
    /// </summary>
    private Boolean integratedLCD;
    //==================================================
    private String advBannerText;
    /// <summary>
    /// Built in Initialize_Client and cleared in Destroy_Client.
    /// </summary>
    private String advTreeTextRootLeaf;
    private String advTreeTextRootSubAttributesLeaf;
    private String advTreeTextRootSubColourClarityLeaf;
    /// <summary>
    /// These keys are built per instance, from that instance's name, so each display keeps its own
    /// localisation entries.
    /// </summary>
    private ILocalisationKey advTreeTextRootLeafKey;
    private ILocalisationKey advTreeTextRootSubAttributesLeafKey;
    private ILocalisationKey advTreeTextRootSubColourCorrectionLeafKey;
    #endregion

    //==================================================

    public static void Check(HAdapter adapter_)
    {
      try
      {
        // Only adapters that expose IGraphicsAdapter and report "DeviceLCD2" as available for the
        // current shell type are scanned. Any exception stops the scan and is reported, so
        // displays after the failing one get no aspect.
        if (adapter_.SAdapter.IAdapter is IGraphicsAdapter _graphAdapter && _graphAdapter.Available("DeviceLCD2", Services.shellType))
        {
          SGraphicsAdapter _sGraphicsAdapter = (SGraphicsAdapter)adapter_.SAdapter;
          if (_sGraphicsAdapter != null)
          {
            // One dashboard aspect is added per notebook panel (LCD) display that has a matching
            // "DeviceLCD2.<index>" aspect. For example, display index 2 looks up "DeviceLCD2.2".
            // Other display types are skipped.
            ReadOnlyCollection<DisplayInfo> _availableDisplays = _sGraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays();

            for (int i = 0; i < _availableDisplays.Count; i++)
            {
              DisplayInfo _displayInfo = _availableDisplays[i];
              if (_displayInfo.DisplayType == DisplayType.LCD)
              {
                int _index = _displayInfo.DisplayIndex;
                if (adapter_.SAdapter.IAdapter.GetSAspect("DeviceLCD2." + _index.ToString()) != null)
                {
                  // Try to get the SDeviceLCD2 component.
                  if (adapter_.SAdapter.IAdapter.GetSAspect("DeviceLCD2." + _index.ToString()) is DeviceLCD2.Graphics.Shared.SDeviceLCD2 _sLCD2)
                  {
                    DB_DeviceLCD2 DBLCD2 = new DB_DeviceLCD2("DeviceLCD2." + _index.ToString(), adapter_, _sLCD2, _index);
                    if (DBLCD2 != null)
                    {
                      // The created aspect joins the adapter's aspect list; the display index
                      // stays in the name, for example "DeviceLCD2.2".
                      adapter_.AspectList.Add(DBLCD2);
                    }
                  } // Try to get the SDeviceLCD2 component.

                } // if Device LCD
              } // if DisplayType
            }//for
          }//if ( _sGraphicsAdapter != null )
        }//if correct hardware ...
      }
      catch (Exception E)
      {
        Services.Exception(E);
      }//try
    } // Check()

    //==================================================

    public override void Destroy() { }

    public static void Cleanup() { }
    /// <summary>
    /// Stays -1 until the constructor stores the display index; Initialize_Client appends it to the
    /// root menu text.
    /// </summary>
    private int NDisplayIndex = -1;

    //==================================================
    public DB_DeviceLCD2(String name_, HAdapter adapter_, EnginesGraphicsAspect.SDeviceLCD2 sDeviceLCD2_, int nIndex_)
          : base(name_, adapter_, SGraphicsCaste.CasteName)
    {
      try
      {
        // Parameter check
        if (name_ == null || adapter_ == null || sDeviceLCD2_ == null)
        {
          Services.LogError("Null Parameters: ");
          throw new ArgumentNullException("Null Parameters: ");
        }

        // Keys combine the caste name with this instance's name, and the sub-page keys also add
        // the sub-aspect's core name. This keeps the attributes and colour texts apart for each
        // display.
        string embeddedName = SGraphicsCaste.CasteName;
        string embeddedDisplayName = name_;

        SAspect = sDeviceLCD2_;
        this.sCaste = adapter_.Caste.SCaste;
        // Cast with "as", so it is null when the adapter's caste is not a graphics caste.
        this.sGraphicsCaste = this.sCaste as SGraphicsCaste;
        this.sGraphicsAdapter = adapter_.SAdapter as SGraphicsAdapter;
        this.iGraphicsCaste = adapter_.Caste.SCaste.ICaste as IGraphicsCaste;

        // Kept in a readonly field so Initialize_Client and Destroy_Client add and remove the same
        // handler.
        this.lcdNotifyAspectValueUpdated = new NotifyCCAA(DB_DeviceLCD2_AspectValueUpdated);
        this.hasRegisteredAspectValueUpdated = false;

        if (advTreeTextRootLeafKey == null)
        {
          advTreeTextRootLeafKey = Services.NewILocalisationKey(embeddedName, embeddedDisplayName);
        }

        if (advTreeTextRootSubAttributesLeafKey == null)
        {
          advTreeTextRootSubAttributesLeafKey = Services.NewILocalisationKey(embeddedName, embeddedDisplayName, sDeviceLCD2_.LCDImageScaleControls.CoreName);
        }

        if (advTreeTextRootSubColourCorrectionLeafKey == null)
        {
          advTreeTextRootSubColourCorrectionLeafKey = Services.NewILocalisationKey(embeddedName, embeddedDisplayName, sDeviceLCD2_.ColourCorrection.CoreName);
        }

        // CheckIntegratedLCD reads sGraphicsAdapter and iGraphicsCaste, so it must run after they
        // are assigned above.
        NDisplayIndex = nIndex_;
        // Check if LCD is an Integrated LCD
        CheckIntegratedLCD();
      }
      catch (Exception E)
      {
        string Message = "Constructor failed!";
        Services.Exception(E, Message);
      }//try to fill in the LCD
    }

    //==================================================

    override public void Initialize_Client(Panel plugInPanel_)
    { 
      try
      {
        // Parameter check
        if (plugInPanel_ == null)
        {
          Services.LogError("Null Parameters: : plugInPanel");
          throw new ArgumentNullException("Null Parameters: : plugInPanel");
        }

        // Form interface used below to register the localised texts under this instance's keys.
        IDBForm iDBForm = DBUI.IDBForm;
        this.DrawArea = plugInPanel_;

        // Check if LCD is an Integrated LCD
        if (!this.integratedLCD)
        {
          // The root text adds the display index to the menu text; for example, index 1 gives
          // "<menu text> 1". Integrated panels use their own menu text in the branch below.
          this.advBannerText = DB_DeviceLCD2.stringHolder.lblMenuText.Text;
          this.advTreeTextRootLeaf = DB_DeviceLCD2.stringHolder.lblMenuText.Text + " " + this.NDisplayIndex.ToString();
        }
        else
        {
          this.advBannerText = DB_DeviceLCD2.stringHolder.lblMenuTextIntegratedLCD.Text;
          this.advTreeTextRootLeaf = DB_DeviceLCD2.stringHolder.lblMenuTextIntegratedLCD.Text + " " + this.NDisplayIndex.ToString();
        }

        // create localizeable strings
        this.advTreeTextRootSubAttributesLeaf = DB_DeviceLCD2.stringHolder.lblAttributes.Text;
        this.advTreeTextRootSubColourClarityLeaf = DB_DeviceLCD2.stringHolder.lblColorClarity.Text;

        // add localization keys
        iDBForm.AddLocalisation(this.advTreeTextRootLeafKey, this.advTreeTextRootLeaf);
        iDBForm.AddLocalisation(this.advTreeTextRootSubAttributesLeafKey, this.advTreeTextRootSubAttributesLeaf);
        iDBForm.AddLocalisation(this.advTreeTextRootSubColourCorrectionLeafKey, this.advTreeTextRootSubColourClarityLeaf);

        // One args object is shared by both controls, so each gets the same aspect, panel and
        // string holder.
        DB_DeviceLCD2ControlArgs deviceLCDControlArgs = new DB_DeviceLCD2ControlArgs();
        deviceLCDControlArgs.stringHolder = DB_DeviceLCD2.stringHolder;
        deviceLCDControlArgs.iDBAspect = this;
        deviceLCDControlArgs.DrawArea = plugInPanel_;

        // Controls are created once per instance and reused when the client is initialised again;
        // Initialize_DB gives them fresh args each time.
        if (this.attributesControl == null)
        {
          this.attributesControl = new DB_DeviceLCD2AttributesControl(DB_DeviceLCD2.ATTRIBUTES_FORM);
        }

        if (this.colourCorrectionControl == null)
        {
          this.colourCorrectionControl = new DB_DeviceLCD2ColourCorrectionControl(DB_DeviceLCD2.ATTRIBUTES_FORM);
        }

        this.attributesControl.Initialize_DB(deviceLCDControlArgs);
        this.colourCorrectionControl.Initialize_DB(deviceLCDControlArgs);

        if (!hasRegisteredAspectValueUpdated)
        {
          base.ValueUpdated += lcdNotifyAspectValueUpdated;
          hasRegisteredAspectValueUpdated = true;
        }

        // Destroy_Client unregisters this same instance. An exception here or in any earlier step
        // is reported, and the remaining steps are skipped.
        IGraphicsAspect _iGraphicsAspect = this.SAspect.IAspect as IGraphicsAspect;
        _iGraphicsAspect.RegisterPreviewMode(this);

      }
      catch (Exception E)
      {
        string Message = "Initializes failed!";
        Services.Exception(E, Message);
      } //try()
    }


    //==================================================

    public override void BuildTreeForAdvancedView(IDBTreeNodeRoot aspectRoot_)
    {
      try
      {
        Bitmap treeIconSource = null;
        Image bannerImageSource = null;

        // Integrated panels get their own tree icon and banner; the same pair is used for both
        // leaves.
        if (this.integratedLCD)
        {
          treeIconSource = DB_DeviceLCD2.stringHolder.pbMenuIconIntegratedLCD.BackgroundImage as Bitmap;
          bannerImageSource = DB_DeviceLCD2.stringHolder.pbBannerImageIntegratedLCD.BackgroundImage;
        }
        else
        {
          treeIconSource = DB_DeviceLCD2.stringHolder.pbMenuIconDeviceLCD.BackgroundImage as Bitmap;
          bannerImageSource = DB_DeviceLCD2.stringHolder.pbBannerImage.BackgroundImage;
        }

        Icon dbSettingsIcon = Icon.FromHandle(treeIconSource.GetHicon());

        // Read only for its display state, which sets the starting visibility of both leaves.
        DeviceLCD2.Graphics.Shared.SDeviceLCD2 sLCD2 = base.SAspect as DeviceLCD2.Graphics.Shared.SDeviceLCD2;

        // The root takes the pages as leaves of its own (it has no sub node with a title and icon); both are shown
        // only while the display is connected, and DB_DeviceLCD2_AspectValueUpdated keeps this in step later.
        LCDRoot = aspectRoot_.Add(DB_DeviceLCD2.ADV_NAME_ROOT_SUB_ATT_LEAF, false, HideFromUI.No, this.advTreeTextRootSubAttributesLeaf, dbSettingsIcon, this.advTreeTextRootSubAttributesLeaf, true, this.attributesControl, this.advBannerText, bannerImageSource, null, DB_DeviceLCD2.DEVICELCD_ATTRIBUTES_HELP, false);

        // Same icon and banner as the attributes leaf, with its own control and help key.
        LCDColourLeaf = aspectRoot_.Add(DB_DeviceLCD2.ADV_NAME_ROOT_SUB_CC_LEAF, false, HideFromUI.No, this.advTreeTextRootSubColourClarityLeaf, dbSettingsIcon, this.advTreeTextRootSubColourClarityLeaf, true, this.colourCorrectionControl, this.advBannerText, bannerImageSource, null, DB_DeviceLCD2.DEVICELCD_COLOURCORRECTION_HELP, false);

        // The chained assignment gives both leaves the same value.
        LCDRoot.Visible = LCDColourLeaf.Visible = DeviceProperty2State.Connected == sLCD2.DeviceInfo.DisplayState;
      }

      catch (Exception E)
      {
        string Message = "Building Tree failed!!";
        // On failure the whole aspect root is hidden, so partly built nodes are not shown.
        aspectRoot_.Visible = false;
        Services.Exception(E, Message);
      }
    }

    //==================================================

    override public void Destroy_Client()
    {
      try
      {
        // Steps run in order: unregister preview, release each control's args, clear the texts,
        // then unsubscribe. An exception in any step is reported and skips the steps after it.
        IGraphicsAspect _iGraphicsAspect = SAspect.IAspect as IGraphicsAspect;
        _iGraphicsAspect.UnregisterPreviewMode(this);


        // Controls are kept after Destroy_DB, so the next Initialize_Client reuses them with new
        // args.
        if (this.attributesControl != null)
        {
          this.attributesControl.Destroy_DB();
        }

        if (this.colourCorrectionControl != null)
        {
          this.colourCorrectionControl.Destroy_DB();
        }

        this.advBannerText = null;
        this.advTreeTextRootLeaf = null;
        this.advTreeTextRootSubAttributesLeaf = null;
        this.advTreeTextRootSubColourClarityLeaf = null;

        if (hasRegisteredAspectValueUpdated)
        {
          base.ValueUpdated -= lcdNotifyAspectValueUpdated;
          hasRegisteredAspectValueUpdated = false;
        }
      }

      catch (Exception E)
      {
        Services.Exception(E);
      } //try()
    }

    //==================================================
    public static void Cleanup_DB()
    {
      // Static: this releases state that every instance shares. Nulling the property disposes the
      // string holder, and each control class then disposes its shared form.
      stringHolder = null;
      DB_DeviceLCD2AttributesControl.Cleanup_DB();
      DB_DeviceLCD2ColourCorrectionControl.Cleanup_DB();
    }
    //==================================================

    private void DB_DeviceLCD2_AspectValueUpdated(INamed sender, SCCAA newSCCAA_)
    {
      // The update carries a new aspect state that replaces SAspect; values that are not an
      // SAspect are ignored.
      SAspect sLCD2 = newSCCAA_ as SAspect;

      try
      {
        if (sLCD2 != null)
        {
          this.SAspect = sLCD2;

          DeviceLCD2.Graphics.Shared.SDeviceLCD2 sLCD2_ = this.SAspect as DeviceLCD2.Graphics.Shared.SDeviceLCD2;

          // Before the tree is built there are no leaves to update; only the stored aspect
          // changes.
          if (this.LCDRoot != null)
          {
            bool _display = DeviceProperty2State.Connected == sLCD2_.DeviceInfo.DisplayState;

            // Visibility changes only when the connection state changes; for example, a disconnect
            // hides both leaves once.
            if (_display != this.LCDRoot.Visible)
            {
              this.LCDRoot.Visible = this.LCDColourLeaf.Visible = _display;
            }
          }
        } //if ( sLCD2 != null )
      } //try
      catch (Exception E)
      {
        string Message = "Uh oh! Aspect value udapted failed!";
        Services.Exception(E, Message);
      }//try to fill in the LCD
    }

    //==================================================  

    private void CheckIntegratedLCD()
    {
      try
      {
        // Starts as false, then checks the driver registry value for this adapter's index. The
        // system setting under "Dashboard" is read only when that first value does not mark the
        // panel as integrated.
        this.integratedLCD = false;
        String _integratedLCD = iGraphicsCaste.ReadRegistryFromDriverPath(this.sGraphicsAdapter.Index, SGraphicsCaste.integratedLCD_Name);
        if (_integratedLCD != null)
        {
          // Compared in lower case, so "1", "true" or "TRUE" counts as integrated; any other
          // value, or null, leaves it false.
          _integratedLCD = _integratedLCD.ToLower();
          switch (_integratedLCD)
          {
            case "1":
            case "true":
              this.integratedLCD = true;
              break;

            default:
              break;
          }
        }

        if (!this.integratedLCD)
        {
          _integratedLCD = Services.ReadSettingFromSystem(new String[] {Dashboard_Name}, SGraphicsCaste.integratedLCD_Name);
          if (_integratedLCD != null)
          {
            _integratedLCD = _integratedLCD.ToLower();
            switch (_integratedLCD)
            {
              case "1":
              case "true":
                this.integratedLCD = true;
                break;

              default:
                break;
            }
          }
        }
      }//try()
      catch (Exception E)
      {
        // On an exception the flag keeps whatever was set before the failure, which is false
        // unless a value already matched.
        Services.Exception(E);
      }//try
    }//CheckIntegratedLCD()
    //==================================================
  } //class DB_DeviceLCD2
} //namespace VELVIVEX.CLI.Aspect.DeviceLCD2.Graphics.Dashboard
