/*
 * Builds and runs the dashboard pages for one TV display of a graphics adapter. The static Check
 * scans the adapter's displays and creates one instance for the first TV display whose aspect data
 * can be found, then adds it to the adapter's aspect list. The dashboard then calls Initialize to
 * build the menu tree and banner. Show creates three pages in the supplied panel on first use:
 * image quality, screen adjustment or SCART, and format. Edits on those pages go through event
 * handlers into the SDeviceTV with Preview set, and newer aspect snapshots come back through
 * NotifyeeAspectValueChanges and RefreshUI. The current page, the string holder and the lock are
 * static, so every instance shares them.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared;
using VELVIVEX.DEM.Graphics.DisplaysManager.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Dashboard
{
    ///<summary>
    ///DeviceTV for Graphics dashboard aspect.
    ///</summary>
    public sealed partial class DB_DeviceTV : BAspects, IDBAspect, IObserveAspectValueChanges
    {
        /// <summary>
        /// Page identifiers. The values 0, 1 and 2 are the menuID numbers that ChangeSelection
        /// receives from the menu nodes built in CreateMenuTree and GetMenuList. They also match
        /// the slots of aspectForms. SECOND_VIEW stands for either the screen adjustment form or
        /// the SCART form, depending on bSCART.
        /// </summary>
        internal enum CURRENTVIEWENUM : int
        {
            IMAGE_QUALITY = 0,
            SECOND_VIEW = 1,
            FORMAT = 2
        }
        /// <summary>
        /// Written to Format.TVSettingMode by SetRadioButtonValue when the stored selection is
        /// anything other than the UserMode radio button value.
        /// </summary>
        private const string USER_MODE = "UserMode";
        /// <summary>
        /// Written to Format.TVSettingMode by SetRadioButtonValue when the UserMode radio button is
        /// chosen. The country and signal format from the format form are written along with it.
        /// </summary>
        private const string REGIONAL = "Regional";
        /// <summary>
        /// Sizes aspectForms. It must stay equal to the number of CURRENTVIEWENUM pages, because
        /// InitializeForms fills slots 0 to 2 and Hide walks every slot.
        /// </summary>
        private const int NUM_VIEWS = 3;
        /// <summary>
        /// Each video format constant is a distinct power of two. CheckCurrentResolution compares
        /// Format.SignalFormat.T for equality against single constants, so a value with several of
        /// these bits set matches none of them and the check fails.
        /// </summary>
        internal const int CWDDEDI_VIDEO_FORMAT_NTSC_M = 1;
        internal const int CWDDEDI_VIDEO_FORMAT_NTSC_M_JPN = 2;
        internal const int CWDDEDI_VIDEO_FORMAT_NTSC_N = 4;
        internal const int CWDDEDI_VIDEO_FORMAT_PAL_B = 8;
        /// <summary>
        /// PAL_COMB_N is not in any list in CheckCurrentResolution, so this signal never passes the
        /// resolution check.
        /// </summary>
        internal const int CWDDEDI_VIDEO_FORMAT_PAL_COMB_N = 16;
        internal const int CWDDEDI_VIDEO_FORMAT_PAL_D = 32;
        internal const int CWDDEDI_VIDEO_FORMAT_PAL_G = 64;
        internal const int CWDDEDI_VIDEO_FORMAT_PAL_H = 128;
        internal const int CWDDEDI_VIDEO_FORMAT_PAL_I = 256;
        internal const int CWDDEDI_VIDEO_FORMAT_PAL_K = 512;
        internal const int CWDDEDI_VIDEO_FORMAT_PAL_K1 = 1024;
        internal const int CWDDEDI_VIDEO_FORMAT_PAL_L = 2048;
        /// <summary>
        /// PAL_M is not in any list in CheckCurrentResolution, so this signal never passes the
        /// resolution check.
        /// </summary>
        internal const int CWDDEDI_VIDEO_FORMAT_PAL_M = 4096;
        internal const int CWDDEDI_VIDEO_FORMAT_PAL_N = 8192;
        /// <summary>
        /// None of the SECAM values appear in CheckCurrentResolution, so a SECAM signal makes that
        /// method return false at every resolution.
        /// </summary>
        internal const int CWDDEDI_VIDEO_FORMAT_SECAM_D = 16384;
        internal const int CWDDEDI_VIDEO_FORMAT_SECAM_K = 32768;
        internal const int CWDDEDI_VIDEO_FORMAT_SECAM_K1 = 65536;
        internal const int CWDDEDI_VIDEO_FORMAT_SECAM_L = 131072;
        /*******************************************************************/
        /********************** Local Class Static Attributes **************/

        /*******************************************************************/
        private static CURRENTVIEWENUM currentView = CURRENTVIEWENUM.IMAGE_QUALITY;
        /// <summary>
        /// Prefix of the key handed to PopulateUIArgs in RefreshUI. For display index 1 the key
        /// becomes Dashboard\Graphics\DeviceTV1.
        /// </summary>
        private const string RegistryPrefixes = @"Dashboard\Graphics\";
        /// <summary>
        /// Shared by every instance. It is created on demand in Initialize or GetMenuList and
        /// replaced in ChangeLanguage. Banner reads it without a null check, so Banner needs one of
        /// those two calls first.
        /// </summary>
        private static StringHolder stringHolder = null;
        /// <summary>
        /// Selects the SCART form instead of the screen adjustment form for page 1. Only one of the
        /// two is created, and the other stays null. The value must not change after
        /// InitializeForms, because every later branch trusts it to pick the form that exists.
        /// </summary>
        private bool bSCART;

        /*******************************************************************/
        /********************** Local Class Methods ************************/

        /*******************************************************************/
        ///<summary>
        ///Creates the DeviceTV aspect for the TV display of the given adapter.
        ///</summary>
        public static new void Check(AdaptersI adapter)
        {
            // The whole scan sits in one try, so a failure on any display is logged and ends the
            // scan.
            if (Services.Debugging)
                Services.LogDebug("DeviceTV Aspect, entered Check method.");
            try
            {
                // The as-cast gives null for an adapter that is not a graphics adapter. The
                // following loop then throws, and the catch below logs the exception.
                SGraphicsAdapter sGraphicsAdapter = adapter.sAdapter as SGraphicsAdapter;

                    foreach (DISPLAYINFO dispInfo in sGraphicsAdapter.displaysManagerInfo.availableDisplays)
                    {
                        int nDisplayInfo = dispInfo.displayIndex;
                        // Only displays of the TV type are considered; every other display type is
                        // skipped silently.
                        if (DISPLAY_TYPE.RADEON_DISPLAY_TV == dispInfo.displayType)
                        {
                            // The aspect key joins "DeviceTV" with the display index, so display 2
                            // looks up "DeviceTV2". A TV display without that aspect only logs an
                            // error, and scanning continues with the next display.
                            if(null != adapter.sAdapter.iAdapter.GetSAspect("DeviceTV" + nDisplayInfo))
                            {
                                DB_DeviceTV caste = new DB_DeviceTV("DeviceTV", adapter, nDisplayInfo);

                                if (null != caste)
                                {
                                    // The lookup is repeated to attach the same aspect to the new
                                    // instance. Handlers added later in Show read sAspect, so they
                                    // need this attachment.
                                    caste.sAspect = adapter.sAdapter.iAdapter.GetSAspect( "DeviceTV" + nDisplayInfo );

                                    if( null != adapter.aspectList )
                                    {
                                        // The break after adding means at most one TV instance is
                                        // created per Check call, even if the adapter has several
                                        // TV displays.
                                        adapter.aspectList.Add( caste );
                                        break;
                                    }
                                    else
                                    {
                                        // With no aspect list the instance is dropped, and
                                        // scanning stops without trying other displays.
                                        Services.LogError("Aspect List is empty!!!");
                                        break;
                                    }
                                }
                                else
                                {
                                    Services.LogError("Object of the DB_DeviceTV class has not been created!!!");
                                    break;
                                }
                            }
                            else
                                Services.LogError("SAspect for the DeviceTV aspect is null!!!");
                        }
                    }
            }
            catch (Exception ex) {Services.Exception(ex);}
        }

        /*******************************************************************/
        /********************** Local Class Destructors ********************/

        /*******************************************************************/
        ///<summary>
        ///<code><b>DB_DeviceTV</b></code> class desstructor implementation.
        ///</summary>
        public override void Destroy()
        {
            // Disposes the tool tip and all four forms, nulling each one. A repeated call
            // therefore skips anything already released, and the SCART or screen adjustment form
            // that was never created is simply passed over.
            try
            {
                if(null != this.deviceTVToolTip)
                {
                    this.deviceTVToolTip.Dispose();
                    this.deviceTVToolTip = null;
                }
                if(null != this.imageQualityForm)
                {
                    this.imageQualityForm.Dispose();
                    this.imageQualityForm = null;
                }
                if(null != this.screenAdjustmentForm)
                {
                    this.screenAdjustmentForm.Dispose();
                    this.screenAdjustmentForm = null;
                }
                if(null != this.scartForm)
                {
                    this.scartForm.Dispose();
                    this.scartForm = null;
                }
                if(null != this.formatSelectionForm)
                {
                    this.formatSelectionForm.Dispose();
                    this.formatSelectionForm = null;
                }
                
            }
            catch (Exception ex) {Services.Exception(ex);}
        }

        ///<summary>
        ///<code><b>ACCAspect</b></code> static class destructor implementation.
        ///</summary>
        public static new void Cleanup()
        {
            // Only the lock is replaced with a fresh object; the static view and string holder
            // remain for the next instance.
            sAspectLock = new Object();
        }

        /*******************************************************************/
        /********************** Local Class Properties *********************/

        /*******************************************************************/
        /// <summary>
        /// Dirty flag to indicate whether the graphics aspect is dirty.
        /// </summary>
        public bool Dirty
        {
            // The getter returns only the local flag; it does not ask the dashboard.
            get { return _isDirty; }
            set
            {
                try
                {
                    // The flag is stored before the dashboard is told. If iDBInterface is not yet
                    // set, the local value still changes and the resulting exception is only
                    // logged.
                    _isDirty = value;
                    this.iDBInterface.Dirty(this, _isDirty);
                }
                catch (Exception ex) {Services.Exception(ex);}
            }
        }

        /// <summary>
        /// Always reports false; assignments are ignored.
        /// </summary>
        public bool RequestFocusNotification
        {
            get{ return false; }
            set{ }
        }

        /// <summary>
        /// Stored only; nothing in this class reads it.
        /// </summary>
        public int LastFeature
        {
            get{ return _lastFeature; }
            set{ _lastFeature = value; }
        }


        public Image NodeImage
        {
            get { return this._nodeImage;  }
        }

        /// <summary>
        /// A new BannerInfo is built on every read from the shared stringHolder, so it reflects the
        /// latest ChangeLanguage. _bannerImage, by contrast, keeps the image captured in
        /// Initialize.
        /// </summary>
        public BannerInfo Banner
        {
            get 
            {
                BannerInfo bannerInfo = new BannerInfo();
                bannerInfo.image = stringHolder.BannerImage as Image;
                bannerInfo.text = stringHolder.AspectTitle;
                
                return(bannerInfo);
            }
        }

        public bool IsCustomViewSupported
        {
            get { return this._IsCustomViewSupported; }
        }

        /// <summary>
        /// Starts false; the setter only stores the value.
        /// </summary>
        public bool HasDefault
        {
            get
            {
                return _HasDefault;
            }
            set
            {
                try
                {
                    _HasDefault = value;
                }
                catch (Exception ex) {Services.Exception(ex);}
            }
        }

        /// <summary>
        /// Stored only; no logic in this class branches on it.
        /// </summary>
        public bool AdapterBasedView
        {
            get { return(this._adapterBasedView); }
            set { this._adapterBasedView = value; }
        }

        /// <summary>
        /// Starts as ViewMode.DASHBOARD_VIEW_NORMAL. ChangeView ignores it and always returns
        /// false.
        /// </summary>
        public ViewMode SupportedViews
        {
            get { return(this._viewMode); }
            set { this._viewMode = value; }
        }

        #region ===== Command Button Operations =====

        ///<summary>
        ///<code><b>Done</b></code> dashboard operations.
        ///</summary>
        public bool Done()
        {
            // Done clears Dirty and reports success; nothing is written back to the aspect here.
            bool toReturn = false;
            try
            {
                if (Services.Debugging)
                    Services.LogDebug("Done is called");
                Dirty = false;
                toReturn = true;
            }
            catch (Exception ex) {Services.Exception(ex);}
            return(toReturn);
        }

        ///<summary>
        ///<code><b>Shutdown</b></code> dashboard operations.
        ///</summary>
        public bool Shutdown()
        {
            // Shutdown does the same as Done: it clears Dirty and returns true unless something
            // inside the try throws.
            bool toReturn = false;
            try
            {
                if (Services.Debugging)
                    Services.LogDebug("Shutdown is called");
                Dirty = false;
                toReturn = true;
            }
            catch (Exception ex) {Services.Exception(ex);}
            return(toReturn);
        }

        ///<summary>
        ///<code><b>Defaults</b></code> dashboard operations.
        ///</summary>
        public bool Defaults()
        {
            bool toReturn = false;
            try
            {
                if (Services.Debugging)
                    Services.LogDebug("Defaults is called");
                // CheckDeviceTV throws when the aspect is missing or of another type. The catch
                // then makes Defaults return false before any value is touched.
                SDeviceTV SDeviceTV = CheckDeviceTV("Defaults");
                // The handler is removed while the batch of default values is written, so these
                // writes do not trigger refreshes part way through. If a later step throws, the
                // catch skips the re-subscribe at the end, and the handler stays off until Show or
                // an adjustment-set event adds it back.
                SDeviceTV.iAspect.ValueChanges -= myNotifyAspectValueChanges;
                // Screen adjustment members copy D into T, while the image quality and format
                // members below copy D into TT.
                SDeviceTV.ScreenAdjustment.ScreenPositionCtrl.T = SDeviceTV.ScreenAdjustment.ScreenPositionCtrl.D;
                SDeviceTV.ScreenAdjustment.ScreenSizeCtrl.T = SDeviceTV.ScreenAdjustment.ScreenSizeCtrl.D;
                SDeviceTV.ScreenAdjustment.TVInfoCtrl.T = SDeviceTV.ScreenAdjustment.TVInfoCtrl.D;
                SDeviceTV.ScreenAdjustment.VideoMode.T = SDeviceTV.ScreenAdjustment.VideoMode.D;
                SDeviceTV.ScreenAdjustment.Overscan.T = SDeviceTV.ScreenAdjustment.Overscan.D;
                
                SDeviceTV.ImageQuality.Contrast.TT = SDeviceTV.ImageQuality.Contrast.D;
                SDeviceTV.ImageQuality.Saturation.TT = SDeviceTV.ImageQuality.Saturation.D;
                SDeviceTV.ImageQuality.FlickerRemoval.TT = SDeviceTV.ImageQuality.FlickerRemoval.D;
                SDeviceTV.ImageQuality.CompositeSharp.TT = SDeviceTV.ImageQuality.CompositeSharp.D;
                SDeviceTV.ImageQuality.SVideoSharp.TT = SDeviceTV.ImageQuality.SVideoSharp.D;
                SDeviceTV.ImageQuality.DotCrawl.TT = SDeviceTV.ImageQuality.DotCrawl.D;
                
                SDeviceTV.Format.Selection.TT = SDeviceTV.Format.Selection.D;
               
                // The form fills these two values by reference. This needs formatSelectionForm,
                // which only exists after Init2; before that, the call throws and Defaults returns
                // false.
                string formatCountry = string.Empty;
                int signalFormat = 0;
                
                formatSelectionForm.GetCountryAndSignalForMSSettings(ref formatCountry, ref signalFormat);

                SDeviceTV.Format.Country.TT = formatCountry;
                SDeviceTV.Format.SignalFormat.T = signalFormat;
               
                // Preview is set once, after every default is in place, instead of once per
                // member.
                SDeviceTV.iAspect.Preview = true;
                SDeviceTV.iAspect.ValueChanges += myNotifyAspectValueChanges;

                // Marks the aspect dirty so the dashboard knows there are values left to apply.
                Dirty = true;
                toReturn = true;
            }
            catch (Exception ex)
            {
                Services.Exception(ex);
            }
            return(toReturn);
        }

        ///<summary>
        ///<code><b>ChangeAdapter</b></code> dashboard operations.
        ///</summary>
        public bool ChangeAdapter()
        {
            // Reapplies the shared current page to this instance's forms, so switching adapters
            // keeps the user on the same page.
            return this.ChangeSelection((int)currentView);
        }        

        ///<summary>
        ///<code><b>ChangeSelection</b></code> dashboard operations.
        ///</summary>
        public bool ChangeSelection(int menuID)
        {
            bool toReturn = false;
            try
            {
                // Both -1 and 0 open the image quality page. Any number other than -1, 0, 1 or 2
                // changes nothing and returns false.
                if ((-1 == menuID) || (0 == menuID))
                {
                    // currentView is updated before the forms are touched. If the forms are not
                    // yet created, the view still changes, the exception is logged and the result
                    // is false.
                    currentView = CURRENTVIEWENUM.IMAGE_QUALITY;
                    imageQualityForm.Visible = true;
                    if (!this.bSCART)
                        screenAdjustmentForm.Visible = false;
                    else
                        scartForm.Visible = false;
                    formatSelectionForm.Visible = false;
                    toReturn = true;
                }
                else
                    if (1 == menuID)
                    {
                        // Only the page-1 form that exists is shown, chosen by bSCART.
                        if (!this.bSCART)
                            screenAdjustmentForm.Visible = true;
                        else
                            scartForm.Visible = true;
                        currentView = CURRENTVIEWENUM.SECOND_VIEW;
                        imageQualityForm.Visible = false;
                        formatSelectionForm.Visible = false;
                        toReturn = true;
                    }
                    else
                        if (2 == menuID)
                        {
                            // The format page hides both other pages. As in the other branches,
                            // only the existing page-1 form is touched.
                            currentView = CURRENTVIEWENUM.FORMAT;
                            formatSelectionForm.Visible = true;
                            if (!this.bSCART)
                                screenAdjustmentForm.Visible = false;
                            else
                                scartForm.Visible = false;
                            imageQualityForm.Visible = false;
                            toReturn = true;
                        }
            }
            catch (Exception ex) {Services.Exception(ex);}
            return toReturn;
        }
      

        ///<summary>
        ///<code><b>ChangeView</b></code> dashboard operations.
        ///</summary>
        public bool ChangeView(ViewMode toViewMode)
        {
            // No view switching is done; the result is always false.
            bool toReturn = false;
            return(toReturn);
        }
        
        ///<summary>
        ///<code><b>ChangeSize</b></code> dashboard operations.
        ///</summary>
        public bool ChangeSize()
        {
            // Resizing needs no work here because Init2Form docks every form to fill the panel;
            // the result is always false.
            bool toReturn = false;
            return(toReturn);
        }

        ///<summary>
        ///<code><b>ChangeLanguage</b></code> dashboard operations.
        ///</summary>
        public bool ChangeLanguage()
        {
            // The new StringHolder replaces the shared one for every instance. Only this
            // instance's forms are handed it and rebuilt; other instances pick it up only through
            // the shared field.
            stringHolder = new StringHolder();
            // Each form is checked separately because the page-1 form that bSCART did not choose
            // stays null.
            if (formatSelectionForm != null)
            {
                formatSelectionForm.UpdateStringHolder(stringHolder);
                formatSelectionForm.ReInitializeComponent();
            }
            if (imageQualityForm != null)
            {
                imageQualityForm.UpdateStringHolder(stringHolder);
                imageQualityForm.ReInitializeComponent();
            }
            if (scartForm != null)
            {
                scartForm.UpdateStringHolder(stringHolder);
                scartForm.ReInitializeComponent();
            }
            if (screenAdjustmentForm != null)
            {
                screenAdjustmentForm.UpdateStringHolder(stringHolder);
                screenAdjustmentForm.ReInitializeComponent();
            }
            // The result is false even when the forms were rebuilt.
            bool toReturn = false;
            return(toReturn);
        }

        ///<summary>
        ///<code><b>ShowHelp</b></code> dashboard operations.
        ///</summary>
        public bool ShowHelp()
        {
            // Help is reached through drawArea_HelpRequested instead; this always returns false.
            bool toReturn = false;
            return(toReturn);
        }

        /// <summary>
        /// Always reports false.
        /// </summary>
        public bool PostMortem()
        {
            return false;
        }

        /// <summary>
        /// Focus changes are ignored.
        /// </summary>
        public void GetFocus(bool focused)
        {
        }

        /// <summary>
        /// Always reports false.
        /// </summary>
        public bool ShowSetting()
        {
            bool toReturn = false;
            return(toReturn);
        }
        #endregion

        public bool EnableToolTip(bool show)
        {
            // Toggles every tip of the shared tool tip given to all three forms. Assumes the tool
            // tip exists and always reports true.
            this.deviceTVToolTip.Active = show;
            return(true);
        }

        public void Show(ViewMode currentViewMode)
        {
            if(Services.Debugging)
                Services.LogDebug("Entered Show method.");
            try 
            {
                // Called for its check only: a missing or wrong aspect throws here, and the catch
                // skips the whole method.
                this.CheckDeviceTV("Show");
                // Init2 runs lazily on the first Show.
                if (!this.bInit2_Executed)
                    this.Init2();
                // Checked again because Init2 leaves the flag false when a form could not be
                // created; in that case nothing is shown.
                if (this.bInit2_Executed)
                {
                    // Forms are filled with current values before they become visible.
                    this.RefreshUI();
                    // Restores the shared page, so a second TV instance opens on the page the user
                    // last chose in any instance.
                    if ( CURRENTVIEWENUM.IMAGE_QUALITY == currentView )
                    {
                        this.imageQualityForm.Visible = true;
                        if (!this.bSCART)
                            this.screenAdjustmentForm.Visible = false;
                        else
                            this.scartForm.Visible = false;
                        this.formatSelectionForm.Visible = false;
                    }
                    else
                        if (CURRENTVIEWENUM.SECOND_VIEW == currentView)
                        {
                            if (!this.bSCART)
                                screenAdjustmentForm.Visible = true;
                            else
                                scartForm.Visible = true;
                            imageQualityForm.Visible = false;
                            formatSelectionForm.Visible = false;
                        }
                        else
                            if (CURRENTVIEWENUM.FORMAT == currentView)
                            {
                                this.formatSelectionForm.Visible = true;
                                if (!this.bSCART)
                                    this.screenAdjustmentForm.Visible = false;
                                else
                                    this.scartForm.Visible = false;
                                this.imageQualityForm.Visible = false;
                            }
                    // Subscribes only while the page is on screen; Hide removes the same delegate.
                    this.sAspect.iAspect.ValueChanges += this.myNotifyAspectValueChanges;
                }    
            }
            catch (Exception ex) {Services.Exception(ex);}
        }

        public void Init2()
        {
            try
            {
                // Guards against running twice; the flag is set only when every form was created.
                if(false == this.bInit2_Executed)
                {
                    // The delegate is created once and kept in myNotifyAspectValueChanges. Every
                    // later += and -= (in Show, Hide, Defaults and EnableNotification) must use
                    // this same object for removal to work.
                    myNotifyAspectValueChanges = new NotifyAspectValueChanges(new AspectValueChanges(this).NotifyAspectValueChanges);

                    // Help requests on the panel are routed by the current page. drawArea must
                    // already have been set by Initialize.
                    this.drawArea.HelpRequested += new HelpEventHandler(this.drawArea_HelpRequested);
                    this.InitializeForms();
                    // The page-1 form is accepted as either the screen adjustment form or the
                    // SCART form, since only one of them is ever created.
                    if (this.imageQualityForm != null && (this.scartForm != null || this.screenAdjustmentForm != null) 
                        && this.formatSelectionForm != null)
                    {
                        this.InitFormEvents();
                        // Each created form's TV picture box is passed to the dashboard for
                        // skinning; for page 1 only the form chosen by bSCART is passed.
                        this.iDBInterface.PassPictureBoxForSkin(this.imageQualityForm.GetTVPictureBox());
                        this.iDBInterface.PassPictureBoxForSkin(this.formatSelectionForm.GetTVPictureBox());
                        if (!this.bSCART)
                            this.iDBInterface.PassPictureBoxForSkin(this.screenAdjustmentForm.GetTVPictureBox());
                        else
                            this.iDBInterface.PassPictureBoxForSkin(this.scartForm.GetTVPictureBox());
                        // Set last, so a failure earlier leaves the flag false and the next Show
                        // tries again.
                        this.bInit2_Executed = true;
                    }
                    else
                        Services.LogError("Not attached events DeviceTV forms.");
                }
            }
            catch (Exception ex) {Services.Exception(ex);}
        }

        public void Hide()
        {
            try 
            {
                if (Services.Debugging)
                    Services.LogDebug("Entered Hide method.");
                
                // Before Init2 has succeeded there are no forms to hide and no handler to remove.
                if (this.bInit2_Executed)
                {
                    // clear the form
                    for (int index = 0; index < this.aspectForms.Length; index++)
                        ((UserControl)this.aspectForms[index]).Hide();
                    // Stops value notifications while the page is hidden; Show adds the handler
                    // again.
                    this.sAspect.iAspect.ValueChanges -= this.myNotifyAspectValueChanges;
                }
            }
            catch (Exception ex) {Services.Exception(ex);}
        }

        public void Refresh()
        {
            try 
            {
                if (Services.Debugging)
                    Services.LogDebug("Entered Refresh method.");
                // Redraws only after Init2, since RefreshUI needs every form.
                if (this.bInit2_Executed)
                    this.RefreshUI();
            }
            catch (Exception ex) {Services.Exception(ex);}
        }
        
        public bool GetMenuList(ref AceTreeNode menuList, bool CheckDevice)
        {
            Boolean toReturn = false;
            if(Services.Debugging)
                Services.LogDebug("Entered DeviceTV GetMenuList method!");
            try
            {
                // With CheckDevice set, the menu is built only if this TV display is attached to
                // an adapter and active.
                if(CheckDevice)
                {
                    SDeviceTV SDeviceInfo = this.CheckDeviceTV("RefreshUI");
                    if(null != SDeviceInfo)
                    {
                        // The adapter is looked up by this instance's adapter index through
                        // iGraphicsCaste, then its displays are searched for this TV's display
                        // index.
                        SGraphicsAdapter sGraphicsAdapter = this.iGraphicsCaste.GetSAdapter(base.adapter.sAdapter.index) as SGraphicsAdapter;
                        for(int i=0; i<sGraphicsAdapter.displaysManagerInfo.availableDisplays.Count; i++)
                        {
                            DISPLAYINFO dispInfo = sGraphicsAdapter.displaysManagerInfo.availableDisplays[i] as DISPLAYINFO;
                            if(dispInfo.displayIndex==SDeviceInfo.DeviceInfo.DisplayIndex)
                            {
                                // An adapter index of -1 or a false status hides the page:
                                // menuList is set to null and the method returns false. If no
                                // display matches, the loop ends and the menu is still built.
                                if((-1!=dispInfo.adapterIndex) && dispInfo.displayStatus)
                                    break;
                                else
                                {
                                    menuList = null;
                                    return false;    
                                }
                            }
                        }
                    }
                }
                // Creates the shared string holder if neither Initialize nor ChangeLanguage has
                // made one yet.
                if (null == stringHolder)
                    stringHolder = new StringHolder();

                // Unlike CreateMenuTree, this rebuilds menuTree on every call. The root title adds
                // the display index, for example the aspect title followed by " 1". The root
                // carries -1 and the children carry the page values returned to ChangeSelection.
                menuTree = new AceTreeNode( stringHolder.AspectTitle + " " + this.nDisplayIndex, -1 );

                menuTree.AddChild( new AceTreeNode(stringHolder.ImageQualityItemText, CURRENTVIEWENUM.IMAGE_QUALITY ));
                menuTree.AddChild( new AceTreeNode(stringHolder.ScreenAdjustmentItemText, CURRENTVIEWENUM.SECOND_VIEW ));
                menuTree.AddChild( new AceTreeNode(stringHolder.FormatItemText, CURRENTVIEWENUM.FORMAT ));
                
                menuList = menuTree;
                
                toReturn = true;
                
            }
            catch (Exception ex) {Services.Exception(ex);}
            return(toReturn);
        }

        public bool Initialize(IDB dashboard, ResManager resManager, Panel plugInPanel, ref Image bannerImage, ref string bannerText, ref Image menuNodeImage, ref ArrayList pbList)
        {
            Boolean toReturn = false;
            if (Services.Debugging)
                Services.LogDebug("Entered DeviceTV Initialize method!");
            try
            {
                // Stored first, because the Dirty setter and the help and skin calls all go
                // through this interface.
                this.iDBInterface = dashboard;
                
                if (null == stringHolder)
                    stringHolder = new StringHolder();

                // CreateMenuTree also returns true when a tree already exists. On failure none of
                // the ref outputs or fields below are set, and the result is false.
                if (this.CreateMenuTree(stringHolder))
                {
                    // The panel that will hold the three pages once Init2 runs.
                    this.drawArea = plugInPanel;
                    this.bannerInfoText = stringHolder.AspectTitle;
                    
                    // The banner text and images are copied both to the caller's ref arguments and
                    // to local fields.
                    bannerText = this.bannerInfoText;
                    bannerImage = stringHolder.BannerImage;
                    this._bannerImage = stringHolder.BannerImage;

                    this._nodeImage = stringHolder.MenuNodeImage;
                    menuNodeImage = stringHolder.MenuNodeImage;
                        
                    toReturn = true;
                }
            }
            catch (Exception ex) {Services.Exception(ex);}
            return(toReturn);
        }

        public void NotifyeeAspectValueChanges(SAspect newSAspect)
        {
            if (Services.Debugging)
                Services.LogDebug("Entered DeviceTV NotifyeeAspectValueChanges method!");

            // Only a strictly newer snapshot is accepted; equal or older ones are ignored without
            // taking the lock.
            if (newSAspect.isNewerThan(this.sAspect))
	        {
		        // The lock is static, so updates from every TV instance are serialized on one
		        // object. Cleanup replaces it with a fresh object, so notifications arriving after
		        // Cleanup still have a lock to take.
		        lock (DB_DeviceTV.sAspectLock)
		        {
			        // The change count logged belongs to the outgoing snapshot, since the swap
			        // happens afterwards.
			        if (Services.Debugging)
				        Services.LogDebug("Got new DeviceTV with ChangeCounter " + this.sAspect.ChangeCount);
			        this.sAspect = newSAspect;

			        // Refresh does nothing before Init2, so early snapshots are stored but not
			        // drawn.
			        this.Refresh();	// refresh UI
		        }
	        }
	    }

        #region ===== Local Methods =====

        private bool CreateMenuTree( StringHolder _stringHolder )
        {
            Boolean toReturn = false;
            // The tree is built once per instance; later calls return true without rebuilding.
            if (null == this.menuTree)
            {
                try
                {
                    this.menuTree = new AceTreeNode( _stringHolder.AspectTitle + " " + this.nDisplayIndex, -1 );

                    // A failure is only logged, and the method returns false.
                    if (null != this.menuTree)
                    {
                        this.menuTree.AddChild( new AceTreeNode(_stringHolder.ImageQualityItemText, CURRENTVIEWENUM.IMAGE_QUALITY ));
                        this.menuTree.AddChild( new AceTreeNode(_stringHolder.ScreenAdjustmentItemText, CURRENTVIEWENUM.SECOND_VIEW ));
                        this.menuTree.AddChild( new AceTreeNode(_stringHolder.FormatItemText, CURRENTVIEWENUM.FORMAT ));

                        toReturn = true;
                    }
                    else
                        Services.LogError("Couldn't create MenuTree!");
                }
                catch (Exception ex) {Services.Exception(ex);}
            }
            else
                toReturn = true;
            return(toReturn);
        }

        private void drawArea_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            try
            {
                // The help topic follows the shared current page.
                switch(currentView)
                {
                    case CURRENTVIEWENUM.IMAGE_QUALITY:
                        this.iDBInterface.ShowHelp(this, "DeviceTV_Image_Quality");
                        break;
                    case CURRENTVIEWENUM.FORMAT:
                        this.iDBInterface.ShowHelp(this, "DeviceTV_Formats");
                        break;
                    case CURRENTVIEWENUM.SECOND_VIEW:
                        // On the SCART page no topic is opened, but the request is still marked
                        // handled.
                        if (!this.bSCART)
                            this.iDBInterface.ShowHelp(this, "DeviceTV_Adjustments");
                        break;
                }
                // Marking the request handled keeps it from being processed further.
                hlpevent.Handled=true;
            }
            catch (Exception ex) {Services.Exception(ex);}
        }

        // Create aspect forms
        private void InitializeForms()
        {
            // Create an array of UserControls
            this.aspectForms = new UserControl[NUM_VIEWS];
            // Create new instance, send the tool tip handle
            this.imageQualityForm = new ImageQualityForm(this.deviceTVToolTip, stringHolder);
            
            // add imageQuality form to the array
            this.aspectForms[0] = this.imageQualityForm;

            // Slot 1 holds exactly one of the two page-1 forms, chosen by bSCART; the other field
            // stays null.
            if (!this.bSCART)
            {
                this.screenAdjustmentForm = new ScreenAdjustmentForm(this, this.deviceTVToolTip, stringHolder);

                // add screenAdjustment form to the array
                this.aspectForms[1] = this.screenAdjustmentForm;
            }
            else
            {
                this.scartForm = new SCARTForm(this.deviceTVToolTip, stringHolder);
                
                // add screenAdjustment form to the array
                this.aspectForms[1] = this.scartForm;
            }

            // The format form receives this instance, like the screen adjustment form, while the
            // image quality and SCART forms only get the tool tip and strings.
            this.formatSelectionForm = new FormatSelectionForm(this, this.deviceTVToolTip, stringHolder);

            // add formatSelection form to the array
            this.aspectForms[2] = this.formatSelectionForm;

            // if we have all forms - initialize them
            if (this.imageQualityForm != null && (this.screenAdjustmentForm != null || this.scartForm!=null)
                && this.formatSelectionForm != null)
            {
                // Every slot is docked into the panel and hidden; Show later makes the current
                // page visible.
                for (int index = 0; index < this.aspectForms.Length; index++)
                    this.Init2Form(this.aspectForms[index]);
            }
            else
                Services.LogError("Not able to create object of the user control class DeviceTV.");
        }

        //Add the user control to acepanel, dock in panel then hide the dynamics
        private void Init2Form(UserControl uc)
        {
            // The form is hidden before it is added, so it does not appear until Show or
            // ChangeSelection picks it.
            uc.Hide();
            this.drawArea.Controls.Add(uc);
            uc.Left = 0;
            uc.Top = 0;
            uc.Width = this.drawArea.Width;
            uc.Height = this.drawArea.Height;
            // Dock Fill makes the form follow later panel resizes; the explicit size only applies
            // until docking takes over.
            uc.Dock = DockStyle.Fill;
        }

        private void InitFormEvents()
        {
            // This repeats the same existence test as Init2, so handlers are attached only when
            // every needed form exists.
            if (this.imageQualityForm != null && (this.scartForm != null || this.screenAdjustmentForm != null)
                && this.formatSelectionForm != null)
            {
                imageQualityForm.AdjustmentChangedEvent += new AdjustmentChangedEventHandler(this.imageQualityForm_AdjustmentChangedEvent);
                imageQualityForm.AdjustmentChangedStartEvent += new EventHandler(this.imageQualityForm_AdjustmentChangedStartEvent);
                imageQualityForm.AdjustmentSetEvent += new AdjustmentSetEventHandler(this.imageQualityForm_AdjustmentSetEvent);
                imageQualityForm.ComboBoxSelectedIndexChangedEvent += new ComboBoxSelectedIndexChangedEventHandler(this.imageQualityForm_ComboBoxSelectedIndexChangedEvent);
                formatSelectionForm.ComboBoxSelectedIndexChangedEvent += new ComboBoxSelectedIndexChangedEventHandler(this.formatSelectionForm_ComboBoxSelectedIndexChangedEvent);
                formatSelectionForm.RadioButtonClickedEvent += new RadioButtonClickedEventHandler(this.formatSelectionForm_RadioButtonClickedEvent);
                // The screen adjustment form only raises check box events, while the SCART form
                // raises the same three adjustment events as the image quality form.
                if (!this.bSCART)
                    screenAdjustmentForm.CheckBoxClickedEvent += new CheckBoxClickedEventHandler(this.screenAdjustmentForm_CheckBoxClickedEvent);
                else
                {
                    scartForm.AdjustmentChangedEvent += new AdjustmentChangedEventHandler(this.scartForm_AdjustmentChangedEvent);
                    scartForm.AdjustmentChangedStartEvent += new EventHandler(this.scartForm_AdjustmentChangedStartEvent);
                    scartForm.AdjustmentSetEvent += new AdjustmentSetEventHandler(this.scartForm_AdjustmentSetEvent);
                }
            }
            else
                Services.LogError("Unable to initialize form events, the forms are null");
        }

        // Adjustment changed event, comes when user is dragging a scroll bar
        // While user is draging a track bar the data in the device have to be updated.
        // Different events are fired and different functions are executed when user
        // selects a value from a scroll bar
        private void imageQualityForm_AdjustmentChangedEvent(Object sender, AdjustmentEventArgs eventArgs)
        {
            // Fires repeatedly while dragging; each value is written and previewed while
            // notifications are off.
            this.SetAdjustmentValue(eventArgs);
        }

        // If user is dragging the track bar the aspect notification has to be disabled
        private void imageQualityForm_AdjustmentChangedStartEvent(object sender, EventArgs e)
        {
            // Removes the notification handler, so incoming snapshots cannot overwrite the slider
            // while it is being dragged.
            this.EnableNotification(false);
        }

        // When user selects a value from a track bar the data in the device has to be updated
        // and pass control to notification
        private void imageQualityForm_AdjustmentSetEvent (Object sender, AdjustmentEventArgs eventArgs)
        {
            // The try keeps the re-subscribe below running even when the value cannot be written.
            try
            {
                this.SetAdjustmentValue(eventArgs);
            }catch(Exception ex){Services.Exception(ex);}
            // Notifications resume once the user releases the slider, so the final state shown
            // comes from the device.
            this.EnableNotification(true);
        }

        private void imageQualityForm_ComboBoxSelectedIndexChangedEvent(Object sender, ComboBoxEventArgs eventArgs)
        {
            // Image quality drop-downs and format drop-downs share SetComboBoxValue, which tells
            // them apart by eventArgs.Type.
            this.SetComboBoxValue(eventArgs);
        }

        private void formatSelectionForm_RadioButtonClickedEvent(Object sender, RadioButtonEventArgs eventArgs)
        {
            // Radio button clicks arrive only from the format form.
            this.SetRadioButtonValue(eventArgs);
        }

        private void formatSelectionForm_ComboBoxSelectedIndexChangedEvent(Object sender, ComboBoxEventArgs eventArgs)
        {
            this.SetComboBoxValue(eventArgs);
        }

        private void screenAdjustmentForm_CheckBoxClickedEvent(Object sender, CheckBoxEventArgs eventArgs)
        {
            // Check box clicks arrive only from the screen adjustment form, which exists only when
            // bSCART is false.
            this.SetCheckBoxValue(eventArgs);
        }

        private void scartForm_AdjustmentChangedEvent(Object sender, AdjustmentEventArgs eventArgs)
        {
            // While a SCART slider is dragged, the same path as the image quality slider writes
            // and previews each value.
            this.SetAdjustmentValue(eventArgs);
        }

        private void scartForm_AdjustmentChangedStartEvent(object sender, EventArgs e)
        {
            // As for image quality, notifications stop while a SCART slider is being dragged.
            this.EnableNotification(false);
        }

        private void scartForm_AdjustmentSetEvent(Object sender, AdjustmentEventArgs eventArgs)
        {
            // The try keeps the re-subscribe below running even when the value cannot be written.
            try
            {
                this.SetAdjustmentValue(eventArgs);
            }catch(Exception ex){Services.Exception(ex);}
            this.EnableNotification(true);
        }

        private void SetAdjustmentValue(AdjustmentEventArgs eventArgs)
        {
            // Called outside the try, so a missing aspect throws to the caller; only the Set
            // handlers catch it.
            SDeviceTV SDeviceInfo = CheckDeviceTV("SetAdjustmentValue");
            try
            {
                if (null != SDeviceInfo)
                {
                    // Only Contrast, Saturation and FlickerRemoval are stored. Any other type
                    // skips all three assignments but still turns Preview on.
                    if ( AdjustmentType.Contrast == eventArgs.Type )
                        SDeviceInfo.ImageQuality.Contrast.T = eventArgs.Value;
                    if ( AdjustmentType.Saturation == eventArgs.Type )
                        SDeviceInfo.ImageQuality.Saturation.T = eventArgs.Value;
                    if ( AdjustmentType.FlickerRemoval == eventArgs.Type )
                        SDeviceInfo.ImageQuality.FlickerRemoval.T = eventArgs.Value;
                    //Preview Adjustment
                    SDeviceInfo.iAspect.Preview = true;
                }
            }
            catch (Exception ex) {Services.Exception(ex);}
        }

        private void SetComboBoxValue(ComboBoxEventArgs eventArgs)
        {
            // Called outside the try, so a missing or wrong aspect throws to the event handler.
            SDeviceTV SDeviceInfo = CheckDeviceTV("SetComboBoxValue");
            try
            {
                if (null != SDeviceInfo)
                {
                    // The country value comes from the format form, which maps the drop-down index
                    // to a name.
                    if (ComboBoxType.CountryRegion == eventArgs.Type)
                        SDeviceInfo.Format.Country.T = formatSelectionForm.GetLanguageName(eventArgs.Index);
                    // Because of this if/else, a SignalFormat change stores only the index and
                    // does not set Preview. Every other type, including CountryRegion, runs the
                    // else branch. For example, a country change stores the name, then falls into
                    // the else branch, matches no sharpness type, and sets Preview.
                    if (ComboBoxType.SignalFormat == eventArgs.Type)
                        SDeviceInfo.Format.SignalFormat.T = eventArgs.Index;
                    else
                    {
                        if ( ComboBoxType.CompositeSharpness == eventArgs.Type )
                            SDeviceInfo.ImageQuality.CompositeSharp.T = eventArgs.Index;
                        if ( ComboBoxType.SVideoSharpness == eventArgs.Type )
                            SDeviceInfo.ImageQuality.SVideoSharp.T = eventArgs.Index;
                        if ( ComboBoxType.DotCrawl == eventArgs.Type )
                            SDeviceInfo.ImageQuality.DotCrawl.T = eventArgs.Index;
                        //Preview Adjustment
                        SDeviceInfo.iAspect.Preview = true;
                    }
                    
                }
            }
            catch (Exception ex) { Services.Exception(ex); }
        }

        private void SetRadioButtonValue(RadioButtonEventArgs eventArgs)
        {
            SDeviceTV SDeviceInfo = CheckDeviceTV("SetRadioButtonValue");
            try
            {
                if(null != SDeviceInfo)
                {
                    // Only the three format radio buttons are handled; any other type changes
                    // nothing.
                    if((RadioButtonType.UserMode == eventArgs.Type ) || (RadioButtonType.CountryRegion == eventArgs.Type )
                        || (RadioButtonType.SignalFormat == eventArgs.Type ))
                    {
                        // The radio button type's integer value is stored as the selection, then
                        // read back to choose the setting mode.
                        SDeviceInfo.Format.Selection.T = (int)eventArgs.Type;
                        if(!SDeviceInfo.Format.Selection.T.Equals( (int)RadioButtonType.UserMode ))
                            SDeviceInfo.Format.TVSettingMode.T = USER_MODE;
                        else
                        {
                            // In this branch the form supplies the country and signal it derives
                            // for these settings, and both are written together.
                            SDeviceInfo.Format.TVSettingMode.T = REGIONAL;
                            string formatCountry = string.Empty;
                            int signalFormat = 0;
                            this.formatSelectionForm.GetCountryAndSignalForMSSettings(ref formatCountry, ref signalFormat);

                            SDeviceInfo.Format.Country.T = formatCountry;
                            SDeviceInfo.Format.SignalFormat.T = signalFormat;

                        }
                    }

                }

            }
            catch( Exception ex){Services.Exception(ex);}
        }

        private void SetCheckBoxValue(CheckBoxEventArgs e)
        {
            // The result is used without a null check; a missing aspect throws here, before the
            // try.
            SDeviceTV SDeviceInfo = CheckDeviceTV("SetComboBoxValue");
            try
            {
                // Checked is copied into VideoMode or Overscan. Any other type changes neither
                // flag but still turns Preview on.
                if(CheckBoxType.VideoMode == e.Type)
                {
                    if(e.Checked)
                        SDeviceInfo.ScreenAdjustment.VideoMode.T = true;
                    else
                        SDeviceInfo.ScreenAdjustment.VideoMode.T = false;
                }
                if(CheckBoxType.Overscan == e.Type)
                {
                    if(e.Checked)
                            SDeviceInfo.ScreenAdjustment.Overscan.T = true;
                        else
                            SDeviceInfo.ScreenAdjustment.Overscan.T = false;
                }

                //Preview Adjustment
                SDeviceInfo.iAspect.Preview = true;
            }
            catch( Exception ex){Services.Exception(ex);}
        }

        /// <summary>
        /// Returns the attached aspect as an SDeviceTV and never returns null. When the aspect is
        /// null or of another type, it logs the caller's name and throws ArgumentNullException
        /// carrying that name.
        /// </summary>
        private SDeviceTV CheckDeviceTV(string mName)
        {
            if (this.sAspect != null)
            {
                var sDeviceTV = this.sAspect as SDeviceTV;
                if (sDeviceTV != null)
                {
                    return sDeviceTV;
                }

                Services.LogError("sAspect is not an SDeviceTV in " + mName);

            }
            else
                Services.LogError("sAspect is null in " + mName);

            throw new ArgumentNullException(mName);

        }

        // Enable or Disable notificaition
        private void EnableNotification(bool enable)
        {
            // Both branches must use the delegate made in Init2. A handler added twice without a
            // matching removal fires twice.
            if (enable)
                this.sAspect.iAspect.ValueChanges += this.myNotifyAspectValueChanges;
            else
               this.sAspect.iAspect.ValueChanges -= this.myNotifyAspectValueChanges;
        }

        private void RefreshUI()
        {
            try
            {
                SDeviceTV sDeviceTVInfo = this.CheckDeviceTV("RefreshUI");
                // The args object is created once per instance, keyed by the display index the
                // aspect reports at that time, and reused afterwards.
                if (null == this.populateUIArgs)
                    this.populateUIArgs = new PopulateUIArgs(RegistryPrefixes + "DeviceTV" + sDeviceTVInfo.DeviceInfo.DisplayIndex.ToString());

                // The aspect, adapter and adapter list are refreshed on every call, so the forms
                // always see the latest snapshot.
                this.populateUIArgs.sDeviceTV = sDeviceTVInfo;
                this.populateUIArgs.sGraphicsAdapter = base.adapter.sAdapter as SGraphicsAdapter;
                this.populateUIArgs.AdapterList = base.adapter.caste.adapterList;


                // Only a connected display gets its forms enabled and filled with values.
                if (DevicePropertyState.connected == sDeviceTVInfo.DeviceInfo.DisplayState)
                {
                    // make whole form active for connected device
                    if (!this.imageQualityForm.Enabled)
                        this.imageQualityForm.Enabled = true;
                    
                    // Whichever page-1 form bSCART selected is the one enabled and filled.
                    if (!this.bSCART)
                    {
                        if (!this.screenAdjustmentForm.Enabled)
                            this.screenAdjustmentForm.Enabled = true;
                    }
                    else
                    {
                        if (!this.scartForm.Enabled)
                            this.scartForm.Enabled = true;
                    }

                    if (!this.formatSelectionForm.Enabled)
                        this.formatSelectionForm.Enabled = true;

                    // Each form hides its disconnected notice before being filled with the current
                    // values.
                    this.imageQualityForm.ShowDisconnectedGroupBox(false);
                    this.imageQualityForm.PopulateUI(this.populateUIArgs);

                    if (!this.bSCART)
                    {
                        this.screenAdjustmentForm.ShowDisconnectedGroupBox(false);
                        this.screenAdjustmentForm.PopulateUI(this.populateUIArgs);
                    }
                    else
                    {
                        this.scartForm.ShowDisconnectedGroupBox(false);
                        this.scartForm.PopulateUI(this.populateUIArgs);
                    }

                    this.formatSelectionForm.ShowDisconnectedGroupBox(false);
                    this.formatSelectionForm.PopulateUI(this.populateUIArgs);
                }
                else
                {
                    // disable (make inactive/ghosted) for disconnected device
                    this.imageQualityForm.ShowDisconnectedGroupBox(true);
                    // For a disconnected display each form shows its notice and nothing is filled
                    // in. Enabled flags are not changed here, so forms keep their previous state.
                    this.formatSelectionForm.ShowDisconnectedGroupBox(true);
                    if (!this.bSCART)
                        this.screenAdjustmentForm.ShowDisconnectedGroupBox(true);
                    else
                        this.scartForm.ShowDisconnectedGroupBox(true);
                }
            }
            catch (Exception ex){Services.Exception(ex);}
        }

        public bool CheckCurrentResolution()
        {
            // Starts at -1, which matches no format constant.
            int nSignal = -1;
            bool toReturn = false;
            try
            {
                SDeviceTV SDevice = this.CheckDeviceTV("CheckCurrentResolution");
                MODEINFO mode = new MODEINFO();

                // The mode is read from the adapter the TV is actually driven by, which may differ
                // from this instance's own adapter.
                SGraphicsAdapter sGraphicsAdapter = this.iGraphicsCaste.GetSAdapter(SDevice.DeviceInfo.ActualAdapterIndex) as SGraphicsAdapter;
                DisplaysManagerInfo displaysManagerInfo = sGraphicsAdapter.displaysManagerInfo;

                // The current mode is copied into a local MODEINFO, and only its resolution is
                // read afterwards.
                mode.CloneInfo(displaysManagerInfo.mode.Control.C, true);
                
                sGraphicsAdapter = null;
                displaysManagerInfo = null;

                int nSourceWidth,
                    nSourceHeight;
                    
                nSourceWidth = mode.xRes;
                nSourceHeight = mode.yRes;

                nSignal = SDevice.Format.SignalFormat.T;
                // Pairs the desktop resolution with the TV signal. 640x480 accepts the three NTSC
                // values and nine PAL values. 720x480 accepts only NTSC, and 720x576 only PAL. Any
                // other resolution returns false. For example, 720x576 with signal 8 (PAL_B) gives
                // true, while 720x576 with signal 1 (NTSC_M) gives false.
                if( nSourceWidth == 640 && nSourceHeight == 480 )
                {
                    if( nSignal == CWDDEDI_VIDEO_FORMAT_NTSC_M
                        || nSignal == CWDDEDI_VIDEO_FORMAT_NTSC_M_JPN
                        || nSignal == CWDDEDI_VIDEO_FORMAT_NTSC_N
                        || nSignal == CWDDEDI_VIDEO_FORMAT_PAL_B
                        || nSignal == CWDDEDI_VIDEO_FORMAT_PAL_D
                        || nSignal == CWDDEDI_VIDEO_FORMAT_PAL_G
                        || nSignal == CWDDEDI_VIDEO_FORMAT_PAL_H
                        || nSignal == CWDDEDI_VIDEO_FORMAT_PAL_I
                        || nSignal == CWDDEDI_VIDEO_FORMAT_PAL_K
                        || nSignal == CWDDEDI_VIDEO_FORMAT_PAL_K1
                        || nSignal == CWDDEDI_VIDEO_FORMAT_PAL_L
                        || nSignal == CWDDEDI_VIDEO_FORMAT_PAL_N )
                        toReturn = true;
                }

                // 720x480 accepts only the three NTSC values.
                if( nSourceWidth == 720 && nSourceHeight == 480 )
                {
                        if( nSignal == CWDDEDI_VIDEO_FORMAT_NTSC_M 
                            || nSignal == CWDDEDI_VIDEO_FORMAT_NTSC_M_JPN
                            || nSignal == CWDDEDI_VIDEO_FORMAT_NTSC_N )
                            toReturn = true;
                }
            
                // 720x576 accepts the same nine PAL values as 640x480, with no NTSC.
                if( nSourceWidth == 720 && nSourceHeight == 576 )
                {
                        if( nSignal == CWDDEDI_VIDEO_FORMAT_PAL_B 
                            || nSignal == CWDDEDI_VIDEO_FORMAT_PAL_D
                            || nSignal == CWDDEDI_VIDEO_FORMAT_PAL_G
                            || nSignal == CWDDEDI_VIDEO_FORMAT_PAL_H
                            || nSignal == CWDDEDI_VIDEO_FORMAT_PAL_I
                            || nSignal == CWDDEDI_VIDEO_FORMAT_PAL_K
                            || nSignal == CWDDEDI_VIDEO_FORMAT_PAL_K1
                            || nSignal == CWDDEDI_VIDEO_FORMAT_PAL_L
                            || nSignal == CWDDEDI_VIDEO_FORMAT_PAL_N )
                            toReturn = true;
                }
                mode = null;

            }

            catch( Exception ex){Services.Exception(ex);}
            // Any exception, including a missing aspect or adapter, leaves the result false.
            return (toReturn);


        }

        #endregion

        #region ===== Local Controls/Objects =====
        
        #endregion

        #region ===== Local Declarations =====

        /// <summary>
        /// Static, so every instance locks the same object in NotifyeeAspectValueChanges; Cleanup
        /// swaps in a new one.
        /// </summary>
        private static Object sAspectLock = new Object();
        
        #endregion

        #region ===== Local Attributes =====

        /// <summary>
        /// Backing value for Dirty; the setter also reports each change to the dashboard.
        /// </summary>
        private bool _isDirty = false;
        ///<summary>
        ///<code><b>lastFeature</b></code> local attribute pretaining previous tab selection.
        ///</summary>
        private int _lastFeature = 0;
        ///<summary>
        ///<code><b>deviceTVToolTip</b></code> local attribute pretaining tool tip.
        ///</summary>
        private System.Windows.Forms.ToolTip deviceTVToolTip;
        ///<summary>
        ///<code><b>bannerInfoText</b></code> local attribute pretaining banner info text.
        ///</summary>
        private string bannerInfoText;

        /// <summary>
        /// Panel received from Initialize. Init2Form docks every page form into it, and Init2 hooks
        /// its help request.
        /// </summary>
        private Panel drawArea;

        /// <summary>
        /// Root of the menu; CreateMenuTree fills it once, and GetMenuList rebuilds it on every
        /// call.
        /// </summary>
        private AceTreeNode menuTree = null;

        /// <summary>
        /// Menu node image captured from the string holder in Initialize and returned by NodeImage.
        /// </summary>
        private System.Drawing.Image _nodeImage = null;

        /// <summary>
        /// Banner image captured in Initialize. Banner reads the string holder directly instead, so
        /// this copy does not follow ChangeLanguage.
        /// </summary>
        private System.Drawing.Image _bannerImage = null;

        private bool _HasDefault = false;

        private bool _IsCustomViewSupported = false;

        private bool _adapterBasedView = false;

        private ViewMode _viewMode = ViewMode.DASHBOARD_VIEW_NORMAL;
        
        /// <summary>
        /// Becomes true only after every form exists and its events are hooked. Show, Hide and
        /// Refresh all check it before touching forms.
        /// </summary>
        private bool bInit2_Executed = false;

        /// <summary>
        /// Appended to the menu root title in CreateMenuTree and GetMenuList.
        /// </summary>
        private int nDisplayIndex; 

        /// <summary>
        /// Created in InitializeForms. Defaults, SetComboBoxValue and SetRadioButtonValue use it to
        /// work out country and signal values.
        /// </summary>
        private FormatSelectionForm formatSelectionForm;
        private ImageQualityForm imageQualityForm;
        /// <summary>
        /// Only one of scartForm and screenAdjustmentForm is ever created, chosen by bSCART; the
        /// other stays null.
        /// </summary>
        private SCARTForm scartForm;
        private ScreenAdjustmentForm screenAdjustmentForm;

        // array of Forms - aspect pages
        private UserControl[] aspectForms = null;

        /// <summary>
        /// Created on the first RefreshUI and reused, with its aspect and adapter fields replaced
        /// each time.
        /// </summary>
        private PopulateUIArgs populateUIArgs = null;
        #endregion

        #region ===== Communication members =====
        
        ///<summary>
        ///<code><b>iDBInterface</b></code> local attribute pretaining of the object
        ///pretaining the dashboard interface.
        ///</summary>
        private IDB iDBInterface;

        ///<summary>
        ///<code><b>iGraphicsCaste</b></code> local attribute pretaining the object
        ///of the interface of the dedicated for the given adapter graphics caste.
        ///</summary>
        private IGraphicsCaste iGraphicsCaste;

        /// <summary>
        /// notify us when aspect values change
        /// </summary>
        public NotifyAspectValueChanges myNotifyAspectValueChanges;
        #endregion
    }
}
