/*
 * Holds localized menu, tooltip, wait-message and dialog strings, plus a few images, as WinForms
 * labels and picture boxes inside a user control that is never meant to be shown for layout
 * purposes. The constructor first runs InitializeComponent, which creates every field, fills it
 * from the control's own resource file using a key equal to the field name, and adds it to the
 * Controls collection. A second pass through the project ResourceManager then runs on the finished
 * control tree. Fields are internal, so code in the same assembly reads each label's Text or each
 * picture box's Image directly instead of looking up resource keys itself.
 */
using System;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Component.Dashboard
{
    #region Settings String holder.
    /// <summary>
    /// Class to hold localized strings
    /// for setting menus
    /// </summary>
    internal sealed class StringHolder : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Designer components container.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Settings Menu.

        /// <summary>
        /// Fetch tool tip string for Settings menu.
        /// </summary>
        internal System.Windows.Forms.Label ButtonPrefTT;

        /// <summary>
        /// Fetch tool tip string for Profile menu.
        /// </summary>
        internal System.Windows.Forms.Label ButtonProfilesTT;

        /// <summary>
        /// Fetch tool tip string for Hotkey menu.
        /// </summary>
        internal System.Windows.Forms.Label ButtonHotkeysTT;

        /// <summary>
        /// Fetch tool tip string for View menu.
        /// </summary>
        internal System.Windows.Forms.Label ButtonViewTT;

        /// <summary>
        /// Fetch tool tip string for Help menu.
        /// </summary>
        internal System.Windows.Forms.Label ButtonHelpTT;

        /// <summary>
        ///Items from menus - HelpButton.Menu
        /// Fetch menu string for Help for this page - Menu
        /// </summary>
        internal System.Windows.Forms.Label menuHelpForThisPage;

        /// <summary>
        /// Fetch menu string for Go to online help - Menu
        /// </summary>
        internal System.Windows.Forms.Label menuGoToPRIRETIAComHelp;

        /// <summary>
        /// Fetch menu string for Help contnets
        /// </summary>
        internal System.Windows.Forms.Label menuHelpContents;

        /// <summary>
        /// Fetch menu string for About Help - menu
        /// </summary>
        internal System.Windows.Forms.Label menuAboutHelp;

        /// <summary>
        /// Fetch menu string for Preference factory default menu
        /// </summary>
        internal System.Windows.Forms.Label menuFactoryDefaultPref;

        /// <summary>
        /// Fetch menu string for Select language Preference menu.
        /// </summary>
        internal System.Windows.Forms.Label menuSelectLangPref;

        /// <summary>
        /// Fetch menu string for Select skin Preference Menu
        /// </summary>
        internal System.Windows.Forms.Label menuSelectSkinPref;

        /// <summary>
        /// Fetch menu string for Show Icon Preference Menu
        /// </summary>
        internal System.Windows.Forms.Label menuShowIconInSysTrayPref;

        /// <summary>
        /// Fetch menu string for Hide splashscreen at startup Preference Menu
        /// </summary>
        internal System.Windows.Forms.Label menuHideSplashScrnPref;

        /// <summary>
        /// Fetch menu string for Hide tooltip help Preference Menu
        /// </summary>
        internal System.Windows.Forms.Label menuHideTBTextPref;

        /// <summary>
        /// Fetch menu string for Hide screentip Preference Menu
        /// </summary>
        internal System.Windows.Forms.Label menuHideTTPref;

        /// <summary>
        /// Fetch menu string for Always on top Preference Menu
        /// </summary>
        internal System.Windows.Forms.Label menuAlwaysOnTopPref;

        /// <summary>
        /// Fetch menu string for Profiles Manager Profiles Menu
        /// </summary>
        internal System.Windows.Forms.Label menuManagerProfiles;

        /// <summary>
        /// Fetch menu string for  Load profiles Profiles Menu
        /// </summary>
        internal System.Windows.Forms.Label menuLoadProfiles;

        /// <summary>
        /// Fetch menu string for Event Manager Profiles menu.
        /// </summary>
        internal System.Windows.Forms.Label menuEventManager;

        /// <summary>
        /// Fetch menu string for Hotkey manager Hotkeys Menu
        /// </summary>
        internal System.Windows.Forms.Label menuManagerHotkeys;

        /// <summary>
        /// Fetch menu string for Default view Menu
        /// </summary>
        internal System.Windows.Forms.Label menuDefView;

        /// <summary>
        /// Fetch menu string for Enable Hotkeys Menu
        /// </summary>
        internal System.Windows.Forms.Label menuEnableHotkeys;

        /// <summary>
        /// Fetch menu string for Custom view Menu
        /// </summary>
        internal System.Windows.Forms.Label menuCustView;

        /// <summary>
        /// Fetch menu string for Advanced Display View Menu
        /// </summary>
        internal System.Windows.Forms.Label menuAdvView;

        /// <summary>
        /// Fetch menu string for Basic view Menu
        /// </summary>
        internal System.Windows.Forms.Label menuBasicView;

        #endregion
        #region Submenu in the project dashboard menu.
        /// <summary>
        /// SubMEnu in Help button on the dashboard
        /// </summary>
        internal System.Windows.Forms.Label ButtonHelp;

        /// <summary>
        /// Submenu in Preferences button on the dashboard
        /// </summary>
        internal System.Windows.Forms.Label ButtonPref;

        /// <summary>
        /// Submenu in Profile button on the Dashboard
        /// </summary>
        internal System.Windows.Forms.Label ButtonProfiles;

        /// <summary>
        /// Submenu in Hotkey button on the Dashboard
        /// </summary>
        internal System.Windows.Forms.Label ButtonHotkeys;

        /// <summary>
        /// Submenu in View button on the Dashboard
        /// </summary>
        internal System.Windows.Forms.Label ButtonView;

        #endregion
        #region Default view
        /// <summary>
        /// picturebox for Default View in the Dashboard
        /// </summary>
        internal System.Windows.Forms.PictureBox pbDefaultBanner;

        /// <summary>
        /// Default button - tooltip
        /// </summary>
        internal System.Windows.Forms.Label lblstrDefaultsBtnTT;

        /// <summary>
        /// Discard button - tooltip
        /// </summary>
        internal System.Windows.Forms.Label lblstrDiscardBtnTT;

        /// <summary>
        /// Apply button - tooltip
        /// </summary>
        internal System.Windows.Forms.Label lblstrApplyBtnTT;

        /// <summary>
        /// BasicUG button - tooltip
        /// </summary>
        internal System.Windows.Forms.Label lblstrBasicBtnTT;

        /// <summary>
        /// Done button - tooltip
        /// </summary>
        internal System.Windows.Forms.Label lblstrDoneBtnTT;

        /// <summary>
        /// Picturebox to show the adapter display in default view
        /// </summary>
        internal System.Windows.Forms.PictureBox pbNodeImageDef;

        /// <summary>
        /// Default pattern in connector Name 
        /// </summary>
        internal System.Windows.Forms.Label lblstrDefault_CV_Name;

        /// <summary>
        /// Default pattern in connector Name 
        /// </summary>
        internal System.Windows.Forms.Label lblstrDefault_LCD_Name;

        /// <summary>
        /// Default pattern in connector Name
        /// </summary>
        internal System.Windows.Forms.Label lblstrDefault_TV_Name;

        /// <summary>
        /// Default pattern in connector Name
        /// </summary>
        internal System.Windows.Forms.Label lblstrDefault_DFP_Name;

        /// <summary>
        /// Default pattern in connector Name 
        /// </summary>
        internal System.Windows.Forms.Label lblstrDefault_CRT_Name;

        /// <summary>
        /// Default pattern in connector Name 
        /// </summary>
        internal System.Windows.Forms.Label lblstrDefault_Device_Name;

        #endregion
        #region Problem Report
        /// <summary>
        /// problem report menu label on Help menu of dashboard
        /// </summary>
        internal System.Windows.Forms.Label menuProblemReport;
        #endregion
        #region Custom View
        /// <summary>
        /// Displays the graphics property name
        /// </summary>
        internal System.Windows.Forms.Label lblstrGraphicsName;

        /// <summary>
        /// Displays Hv Name
        /// </summary>
        internal System.Windows.Forms.Label lblstrHVName;

        /// <summary>
        /// Picturebox for Custom View.
        /// </summary>
        internal System.Windows.Forms.PictureBox pbCustView;
        /// <summary>
        /// Text comes from resource key "lblstrHomeTT"; InitializeComponent sets UseMnemonic to
        /// false on this label only, so an ampersand in the localized text stays a literal
        /// character instead of marking an access key, and readers of Text get the string
        /// unchanged.
        /// </summary>
        internal System.Windows.Forms.Label lblstrHomeTT;
        /// <summary>
        /// Loaded from resource key "lblstrHelpTT" with no extra property changes; unlike
        /// lblstrHomeTT it keeps the default UseMnemonic, so an ampersand in its resource text is
        /// treated as an access-key marker when the label is drawn.
        /// </summary>
        internal System.Windows.Forms.Label lblstrHelpTT;
        #endregion
        #region Wait advisor messages in Dashboard
        /// <summary>
        /// Wait string to be shown when apply button is clicked.
        /// </summary>
        internal System.Windows.Forms.Label WaitApplyTxt;

        /// <summary>
        /// Sits among the wait messages but is filled the same way as every other label, from
        /// resource key "lblstrSelectAdapter"; renaming the field without renaming the key in
        /// InitializeComponent leaves its text unloaded.
        /// </summary>
        internal System.Windows.Forms.Label lblstrSelectAdapter;

        /// <summary>
        /// Waiting advisor message to be shown while cancling the operation.
        /// </summary>
        internal System.Windows.Forms.Label WaitCancelTxt;

        /// <summary>
        /// Wait string to be shown while factory default operation takes place.
        /// </summary>
        internal System.Windows.Forms.Label WaitFactoryText;

        /// <summary>
        /// Wait string to be shown while the reconstruct function is under way.
        /// </summary>
        internal System.Windows.Forms.Label WaitReconstructText;

        /// <summary>
        /// Wait string to be shown while the redetection is in place.
        /// </summary>
        internal System.Windows.Forms.Label WaitDetectText;

        #endregion
        #region About CCC Pro
        /// <summary>
        /// This group of _CCCPro labels is kept separate from the similarly named labels above, for
        /// example lblstrBasicBtnTT_CCCPro next to lblstrBasicBtnTT, so each has its own resource
        /// key and localized text. Callers choose which of the two fields to read.
        /// </summary>
        internal System.Windows.Forms.Label AboutHelpDlg_Title_CCCPro;
        /// <summary>
        /// FlatStyle is set to System before ApplyResources runs for this label, so a FlatStyle
        /// entry in the resource file, if present, replaces it; reordering those two lines would
        /// let the code value win instead.
        /// </summary>
        internal System.Windows.Forms.Label AboutHelpDlg_lblLine1_CCCPro;
        /// <summary>
        /// Same ordering as AboutHelpDlg_lblLine1_CCCPro: FlatStyle.System is assigned first, then
        /// the resource values are applied.
        /// </summary>
        internal System.Windows.Forms.Label AboutHelpDlg_lblLine5_CCCPro;
        /// <summary>
        /// Shares its meaning with lblstrBasicBtnTT but reads the resource key
        /// "lblstrBasicBtnTT_CCCPro", so the two can carry different localized text.
        /// </summary>
        internal System.Windows.Forms.Label lblstrBasicBtnTT_CCCPro;
        /// <summary>
        /// Counterpart of lblstrDoneBtnTT, loaded from its own key "lblstrDoneBtnTT_CCCPro".
        /// </summary>
        internal System.Windows.Forms.Label lblstrDoneBtnTT_CCCPro;
        internal System.Windows.Forms.Label lblDBTitle_CCCPro;
        /// <summary>
        /// One of four _CCCPro labels, with lblDisplayLanguage_CCCPro, lblFactoryWarningMsg_CCCPro
        /// and lblSwitchMsg_CCCPro, whose FlatStyle is set to System before resources are applied.
        /// </summary>
        internal System.Windows.Forms.Label lblCCCNotificationMsg_CCCPro;
        internal System.Windows.Forms.Label lblNotificationDlgTitle_CCCPro;
        internal System.Windows.Forms.Label lblDisplayLanguage_CCCPro;
        internal System.Windows.Forms.Label lblFactoryWarningMsg_CCCPro;
        internal System.Windows.Forms.Label lblSwitchMsg_CCCPro;
        /// <summary>
        /// Counterpart of menuAboutHelp with its own resource key; no property besides Name is set
        /// in code.
        /// </summary>
        internal System.Windows.Forms.Label menuAboutHelp_CCCPro;
        /// <summary>
        /// Last label created and the first one added to Controls, since InitializeComponent adds
        /// the controls in reverse order of declaration.
        /// </summary>
        internal System.Windows.Forms.Label ButtonHelpTT_CCCPro;
        #endregion
        #region Constructor
        /// <summary>
        /// Constructor for Strings user control dialog.
        /// </summary>
        public StringHolder()
        {
            // Must come first: every field is null until InitializeComponent creates it, and the
            // later resource pass works on the controls found in this instance, so swapping the
            // two calls would leave it nothing to update.
            this.InitializeComponent();
            //Resource manager for applying resources.
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
        }
        #endregion
        #region Disposer
        /// <summary>
        /// Releases the designer container and then lets the base class release the control itself
        /// together with every label and picture box added to Controls.
        /// </summary>
        protected override void Dispose(bool disposing_)
        {
            // When disposing_ is false the call comes from finalization, and other managed objects
            // must not be touched, so only the base call runs; the null check covers a container
            // that was never created.
            if (disposing_ && components != null)
            {
                components.Dispose();
            }
            // Runs on both paths so the base UserControl always releases its window handle and its
            // child controls.
            base.Dispose(disposing_);
        }
        #endregion
        #region Component Designer generated code
        /// <summary>
        /// Creates the string labels and pictures and loads them from resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.ButtonPrefTT = new System.Windows.Forms.Label();
            this.ButtonProfilesTT = new System.Windows.Forms.Label();
            this.ButtonHotkeysTT = new System.Windows.Forms.Label();
            this.ButtonViewTT = new System.Windows.Forms.Label();
            this.ButtonHelpTT = new System.Windows.Forms.Label();
            this.menuHelpForThisPage = new System.Windows.Forms.Label();
            this.menuGoToPRIRETIAComHelp = new System.Windows.Forms.Label();
            this.menuHelpContents = new System.Windows.Forms.Label();
            this.menuAboutHelp = new System.Windows.Forms.Label();
            this.menuFactoryDefaultPref = new System.Windows.Forms.Label();
            this.menuSelectLangPref = new System.Windows.Forms.Label();
            this.menuSelectSkinPref = new System.Windows.Forms.Label();
            this.menuShowIconInSysTrayPref = new System.Windows.Forms.Label();
            this.menuHideSplashScrnPref = new System.Windows.Forms.Label();
            this.menuHideTBTextPref = new System.Windows.Forms.Label();
            this.menuHideTTPref = new System.Windows.Forms.Label();
            this.menuAlwaysOnTopPref = new System.Windows.Forms.Label();
            this.menuManagerProfiles = new System.Windows.Forms.Label();
            this.menuLoadProfiles = new System.Windows.Forms.Label();
            this.menuEventManager = new System.Windows.Forms.Label();
            this.menuManagerHotkeys = new System.Windows.Forms.Label();
            this.menuDefView = new System.Windows.Forms.Label();
            this.menuEnableHotkeys = new System.Windows.Forms.Label();
            this.menuCustView = new System.Windows.Forms.Label();
            this.menuAdvView = new System.Windows.Forms.Label();
            this.menuBasicView = new System.Windows.Forms.Label();
            this.ButtonHelp = new System.Windows.Forms.Label();
            this.ButtonPref = new System.Windows.Forms.Label();
            this.ButtonProfiles = new System.Windows.Forms.Label();
            this.ButtonHotkeys = new System.Windows.Forms.Label();
            this.ButtonView = new System.Windows.Forms.Label();
            this.pbDefaultBanner = new System.Windows.Forms.PictureBox();
            this.lblstrDefaultsBtnTT = new System.Windows.Forms.Label();
            this.lblstrDiscardBtnTT = new System.Windows.Forms.Label();
            this.lblstrApplyBtnTT = new System.Windows.Forms.Label();
            this.lblstrBasicBtnTT = new System.Windows.Forms.Label();
            this.lblstrDoneBtnTT = new System.Windows.Forms.Label();
            this.pbNodeImageDef = new System.Windows.Forms.PictureBox();
            this.lblstrDefault_CV_Name = new System.Windows.Forms.Label();
            this.lblstrDefault_LCD_Name = new System.Windows.Forms.Label();
            this.lblstrDefault_TV_Name = new System.Windows.Forms.Label();
            this.lblstrDefault_DFP_Name = new System.Windows.Forms.Label();
            this.lblstrDefault_CRT_Name = new System.Windows.Forms.Label();
            this.lblstrDefault_Device_Name = new System.Windows.Forms.Label();
            this.menuProblemReport = new System.Windows.Forms.Label();
            this.lblstrGraphicsName = new System.Windows.Forms.Label();
            this.lblstrHVName = new System.Windows.Forms.Label();
            this.pbCustView = new System.Windows.Forms.PictureBox();
            this.lblstrHomeTT = new System.Windows.Forms.Label();
            this.lblstrHelpTT = new System.Windows.Forms.Label();
            this.WaitApplyTxt = new System.Windows.Forms.Label();
            this.lblstrSelectAdapter = new System.Windows.Forms.Label();
            this.WaitCancelTxt = new System.Windows.Forms.Label();
            this.WaitFactoryText = new System.Windows.Forms.Label();
            this.WaitReconstructText = new System.Windows.Forms.Label();
            this.WaitDetectText = new System.Windows.Forms.Label();
            this.AboutHelpDlg_Title_CCCPro = new System.Windows.Forms.Label();
            this.AboutHelpDlg_lblLine1_CCCPro = new System.Windows.Forms.Label();
            this.AboutHelpDlg_lblLine5_CCCPro = new System.Windows.Forms.Label();
            this.lblstrBasicBtnTT_CCCPro = new System.Windows.Forms.Label();
            this.lblstrDoneBtnTT_CCCPro = new System.Windows.Forms.Label();
            this.lblDBTitle_CCCPro = new System.Windows.Forms.Label();
            this.lblCCCNotificationMsg_CCCPro = new System.Windows.Forms.Label();
            this.lblNotificationDlgTitle_CCCPro = new System.Windows.Forms.Label();
            this.lblDisplayLanguage_CCCPro = new System.Windows.Forms.Label();
            this.lblFactoryWarningMsg_CCCPro = new System.Windows.Forms.Label();
            this.lblSwitchMsg_CCCPro = new System.Windows.Forms.Label();
            this.menuAboutHelp_CCCPro = new System.Windows.Forms.Label();
            this.ButtonHelpTT_CCCPro = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbDefaultBanner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbNodeImageDef)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCustView)).BeginInit();
            this.SuspendLayout();
            // 
            // ButtonPrefTT
            // 
            resources.ApplyResources(this.ButtonPrefTT, "ButtonPrefTT");
            this.ButtonPrefTT.Name = "ButtonPrefTT";
            // 
            // ButtonProfilesTT
            // 
            resources.ApplyResources(this.ButtonProfilesTT, "ButtonProfilesTT");
            this.ButtonProfilesTT.Name = "ButtonProfilesTT";
            // 
            // ButtonHotkeysTT
            // 
            resources.ApplyResources(this.ButtonHotkeysTT, "ButtonHotkeysTT");
            this.ButtonHotkeysTT.Name = "ButtonHotkeysTT";
            // 
            // ButtonViewTT
            // 
            resources.ApplyResources(this.ButtonViewTT, "ButtonViewTT");
            this.ButtonViewTT.Name = "ButtonViewTT";
            // 
            // ButtonHelpTT
            // 
            resources.ApplyResources(this.ButtonHelpTT, "ButtonHelpTT");
            this.ButtonHelpTT.Name = "ButtonHelpTT";
            // 
            // menuHelpForThisPage
            // 
            resources.ApplyResources(this.menuHelpForThisPage, "menuHelpForThisPage");
            this.menuHelpForThisPage.Name = "menuHelpForThisPage";
            // 
            // menuGoToPRIRETIAComHelp
            // 
            resources.ApplyResources(this.menuGoToPRIRETIAComHelp, "menuGoToPRIRETIAComHelp");
            this.menuGoToPRIRETIAComHelp.Name = "menuGoToPRIRETIAComHelp";
            // 
            // menuHelpContents
            // 
            resources.ApplyResources(this.menuHelpContents, "menuHelpContents");
            this.menuHelpContents.Name = "menuHelpContents";
            // 
            // menuAboutHelp
            // 
            resources.ApplyResources(this.menuAboutHelp, "menuAboutHelp");
            this.menuAboutHelp.Name = "menuAboutHelp";
            // 
            // menuFactoryDefaultPref
            // 
            resources.ApplyResources(this.menuFactoryDefaultPref, "menuFactoryDefaultPref");
            this.menuFactoryDefaultPref.Name = "menuFactoryDefaultPref";
            // 
            // menuSelectLangPref
            // 
            resources.ApplyResources(this.menuSelectLangPref, "menuSelectLangPref");
            this.menuSelectLangPref.Name = "menuSelectLangPref";
            // 
            // menuSelectSkinPref
            // 
            resources.ApplyResources(this.menuSelectSkinPref, "menuSelectSkinPref");
            this.menuSelectSkinPref.Name = "menuSelectSkinPref";
            // 
            // menuShowIconInSysTrayPref
            // 
            resources.ApplyResources(this.menuShowIconInSysTrayPref, "menuShowIconInSysTrayPref");
            this.menuShowIconInSysTrayPref.Name = "menuShowIconInSysTrayPref";
            // 
            // menuHideSplashScrnPref
            // 
            resources.ApplyResources(this.menuHideSplashScrnPref, "menuHideSplashScrnPref");
            this.menuHideSplashScrnPref.Name = "menuHideSplashScrnPref";
            // 
            // menuHideTBTextPref
            // 
            resources.ApplyResources(this.menuHideTBTextPref, "menuHideTBTextPref");
            this.menuHideTBTextPref.Name = "menuHideTBTextPref";
            // 
            // menuHideTTPref
            // 
            resources.ApplyResources(this.menuHideTTPref, "menuHideTTPref");
            this.menuHideTTPref.Name = "menuHideTTPref";
            // 
            // menuAlwaysOnTopPref
            // 
            resources.ApplyResources(this.menuAlwaysOnTopPref, "menuAlwaysOnTopPref");
            this.menuAlwaysOnTopPref.Name = "menuAlwaysOnTopPref";
            // 
            // menuManagerProfiles
            // 
            resources.ApplyResources(this.menuManagerProfiles, "menuManagerProfiles");
            this.menuManagerProfiles.Name = "menuManagerProfiles";
            // 
            // menuLoadProfiles
            // 
            resources.ApplyResources(this.menuLoadProfiles, "menuLoadProfiles");
            this.menuLoadProfiles.Name = "menuLoadProfiles";
            // 
            // menuEventManager
            // 
            resources.ApplyResources(this.menuEventManager, "menuEventManager");
            this.menuEventManager.Name = "menuEventManager";
            // 
            // menuManagerHotkeys
            // 
            resources.ApplyResources(this.menuManagerHotkeys, "menuManagerHotkeys");
            this.menuManagerHotkeys.Name = "menuManagerHotkeys";
            // 
            // menuDefView
            // 
            resources.ApplyResources(this.menuDefView, "menuDefView");
            this.menuDefView.Name = "menuDefView";
            // 
            // menuEnableHotkeys
            // 
            resources.ApplyResources(this.menuEnableHotkeys, "menuEnableHotkeys");
            this.menuEnableHotkeys.Name = "menuEnableHotkeys";
            // 
            // menuCustView
            // 
            resources.ApplyResources(this.menuCustView, "menuCustView");
            this.menuCustView.Name = "menuCustView";
            // 
            // menuAdvView
            // 
            resources.ApplyResources(this.menuAdvView, "menuAdvView");
            this.menuAdvView.Name = "menuAdvView";
            // 
            // menuBasicView
            // 
            resources.ApplyResources(this.menuBasicView, "menuBasicView");
            this.menuBasicView.Name = "menuBasicView";
            // 
            // ButtonHelp
            // 
            resources.ApplyResources(this.ButtonHelp, "ButtonHelp");
            this.ButtonHelp.Name = "ButtonHelp";
            // 
            // ButtonPref
            // 
            resources.ApplyResources(this.ButtonPref, "ButtonPref");
            this.ButtonPref.Name = "ButtonPref";
            // 
            // ButtonProfiles
            // 
            resources.ApplyResources(this.ButtonProfiles, "ButtonProfiles");
            this.ButtonProfiles.Name = "ButtonProfiles";
            // 
            // ButtonHotkeys
            // 
            resources.ApplyResources(this.ButtonHotkeys, "ButtonHotkeys");
            this.ButtonHotkeys.Name = "ButtonHotkeys";
            // 
            // ButtonView
            // 
            resources.ApplyResources(this.ButtonView, "ButtonView");
            this.ButtonView.Name = "ButtonView";
            // 
            // pbDefaultBanner
            // 
            resources.ApplyResources(this.pbDefaultBanner, "pbDefaultBanner");
            this.pbDefaultBanner.Name = "pbDefaultBanner";
            this.pbDefaultBanner.TabStop = false;
            // 
            // lblstrDefaultsBtnTT
            // 
            resources.ApplyResources(this.lblstrDefaultsBtnTT, "lblstrDefaultsBtnTT");
            this.lblstrDefaultsBtnTT.Name = "lblstrDefaultsBtnTT";
            // 
            // lblstrDiscardBtnTT
            // 
            resources.ApplyResources(this.lblstrDiscardBtnTT, "lblstrDiscardBtnTT");
            this.lblstrDiscardBtnTT.Name = "lblstrDiscardBtnTT";
            // 
            // lblstrApplyBtnTT
            // 
            resources.ApplyResources(this.lblstrApplyBtnTT, "lblstrApplyBtnTT");
            this.lblstrApplyBtnTT.Name = "lblstrApplyBtnTT";
            // 
            // lblstrBasicBtnTT
            // 
            resources.ApplyResources(this.lblstrBasicBtnTT, "lblstrBasicBtnTT");
            this.lblstrBasicBtnTT.Name = "lblstrBasicBtnTT";
            // 
            // lblstrDoneBtnTT
            // 
            resources.ApplyResources(this.lblstrDoneBtnTT, "lblstrDoneBtnTT");
            this.lblstrDoneBtnTT.Name = "lblstrDoneBtnTT";
            // 
            // pbNodeImageDef
            // 
            resources.ApplyResources(this.pbNodeImageDef, "pbNodeImageDef");
            this.pbNodeImageDef.Name = "pbNodeImageDef";
            this.pbNodeImageDef.TabStop = false;
            // 
            // lblstrDefault_CV_Name
            // 
            resources.ApplyResources(this.lblstrDefault_CV_Name, "lblstrDefault_CV_Name");
            this.lblstrDefault_CV_Name.Name = "lblstrDefault_CV_Name";
            // 
            // lblstrDefault_LCD_Name
            // 
            resources.ApplyResources(this.lblstrDefault_LCD_Name, "lblstrDefault_LCD_Name");
            this.lblstrDefault_LCD_Name.Name = "lblstrDefault_LCD_Name";
            // 
            // lblstrDefault_TV_Name
            // 
            resources.ApplyResources(this.lblstrDefault_TV_Name, "lblstrDefault_TV_Name");
            this.lblstrDefault_TV_Name.Name = "lblstrDefault_TV_Name";
            // 
            // lblstrDefault_DFP_Name
            // 
            resources.ApplyResources(this.lblstrDefault_DFP_Name, "lblstrDefault_DFP_Name");
            this.lblstrDefault_DFP_Name.Name = "lblstrDefault_DFP_Name";
            // 
            // lblstrDefault_CRT_Name
            // 
            resources.ApplyResources(this.lblstrDefault_CRT_Name, "lblstrDefault_CRT_Name");
            this.lblstrDefault_CRT_Name.Name = "lblstrDefault_CRT_Name";
            // 
            // lblstrDefault_Device_Name
            // 
            resources.ApplyResources(this.lblstrDefault_Device_Name, "lblstrDefault_Device_Name");
            this.lblstrDefault_Device_Name.Name = "lblstrDefault_Device_Name";
            // 
            // menuProblemReport
            // 
            resources.ApplyResources(this.menuProblemReport, "menuProblemReport");
            this.menuProblemReport.Name = "menuProblemReport";
            // 
            // lblstrGraphicsName
            // 
            resources.ApplyResources(this.lblstrGraphicsName, "lblstrGraphicsName");
            this.lblstrGraphicsName.Name = "lblstrGraphicsName";
            // 
            // lblstrHVName
            // 
            resources.ApplyResources(this.lblstrHVName, "lblstrHVName");
            this.lblstrHVName.Name = "lblstrHVName";
            // 
            // pbCustView
            // 
            resources.ApplyResources(this.pbCustView, "pbCustView");
            this.pbCustView.Name = "pbCustView";
            this.pbCustView.TabStop = false;
            // 
            // lblstrHomeTT
            // 
            resources.ApplyResources(this.lblstrHomeTT, "lblstrHomeTT");
            this.lblstrHomeTT.Name = "lblstrHomeTT";
            this.lblstrHomeTT.UseMnemonic = false;
            // 
            // lblstrHelpTT
            // 
            resources.ApplyResources(this.lblstrHelpTT, "lblstrHelpTT");
            this.lblstrHelpTT.Name = "lblstrHelpTT";
            // 
            // WaitApplyTxt
            // 
            resources.ApplyResources(this.WaitApplyTxt, "WaitApplyTxt");
            this.WaitApplyTxt.Name = "WaitApplyTxt";
            // 
            // lblstrSelectAdapter
            // 
            resources.ApplyResources(this.lblstrSelectAdapter, "lblstrSelectAdapter");
            this.lblstrSelectAdapter.Name = "lblstrSelectAdapter";
            // 
            // WaitCancelTxt
            // 
            resources.ApplyResources(this.WaitCancelTxt, "WaitCancelTxt");
            this.WaitCancelTxt.Name = "WaitCancelTxt";
            // 
            // WaitFactoryText
            // 
            resources.ApplyResources(this.WaitFactoryText, "WaitFactoryText");
            this.WaitFactoryText.Name = "WaitFactoryText";
            // 
            // WaitReconstructText
            // 
            resources.ApplyResources(this.WaitReconstructText, "WaitReconstructText");
            this.WaitReconstructText.Name = "WaitReconstructText";
            // 
            // WaitDetectText
            // 
            resources.ApplyResources(this.WaitDetectText, "WaitDetectText");
            this.WaitDetectText.Name = "WaitDetectText";
            // 
            // AboutHelpDlg_Title_CCCPro
            // 
            resources.ApplyResources(this.AboutHelpDlg_Title_CCCPro, "AboutHelpDlg_Title_CCCPro");
            this.AboutHelpDlg_Title_CCCPro.Name = "AboutHelpDlg_Title_CCCPro";
            // 
            // AboutHelpDlg_lblLine1_CCCPro
            // 
            this.AboutHelpDlg_lblLine1_CCCPro.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.AboutHelpDlg_lblLine1_CCCPro, "AboutHelpDlg_lblLine1_CCCPro");
            this.AboutHelpDlg_lblLine1_CCCPro.Name = "AboutHelpDlg_lblLine1_CCCPro";
            // 
            // AboutHelpDlg_lblLine5_CCCPro
            // 
            this.AboutHelpDlg_lblLine5_CCCPro.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.AboutHelpDlg_lblLine5_CCCPro, "AboutHelpDlg_lblLine5_CCCPro");
            this.AboutHelpDlg_lblLine5_CCCPro.Name = "AboutHelpDlg_lblLine5_CCCPro";
            // 
            // lblstrBasicBtnTT_CCCPro
            // 
            resources.ApplyResources(this.lblstrBasicBtnTT_CCCPro, "lblstrBasicBtnTT_CCCPro");
            this.lblstrBasicBtnTT_CCCPro.Name = "lblstrBasicBtnTT_CCCPro";
            // 
            // lblstrDoneBtnTT_CCCPro
            // 
            resources.ApplyResources(this.lblstrDoneBtnTT_CCCPro, "lblstrDoneBtnTT_CCCPro");
            this.lblstrDoneBtnTT_CCCPro.Name = "lblstrDoneBtnTT_CCCPro";
            // 
            // lblDBTitle_CCCPro
            // 
            resources.ApplyResources(this.lblDBTitle_CCCPro, "lblDBTitle_CCCPro");
            this.lblDBTitle_CCCPro.Name = "lblDBTitle_CCCPro";
            // 
            // lblCCCNotificationMsg_CCCPro
            // 
            this.lblCCCNotificationMsg_CCCPro.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblCCCNotificationMsg_CCCPro, "lblCCCNotificationMsg_CCCPro");
            this.lblCCCNotificationMsg_CCCPro.Name = "lblCCCNotificationMsg_CCCPro";
            // 
            // lblNotificationDlgTitle_CCCPro
            // 
            resources.ApplyResources(this.lblNotificationDlgTitle_CCCPro, "lblNotificationDlgTitle_CCCPro");
            this.lblNotificationDlgTitle_CCCPro.Name = "lblNotificationDlgTitle_CCCPro";
            // 
            // lblDisplayLanguage_CCCPro
            // 
            this.lblDisplayLanguage_CCCPro.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblDisplayLanguage_CCCPro, "lblDisplayLanguage_CCCPro");
            this.lblDisplayLanguage_CCCPro.Name = "lblDisplayLanguage_CCCPro";
            // 
            // lblFactoryWarningMsg_CCCPro
            // 
            this.lblFactoryWarningMsg_CCCPro.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblFactoryWarningMsg_CCCPro, "lblFactoryWarningMsg_CCCPro");
            this.lblFactoryWarningMsg_CCCPro.Name = "lblFactoryWarningMsg_CCCPro";
            // 
            // lblSwitchMsg_CCCPro
            // 
            this.lblSwitchMsg_CCCPro.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblSwitchMsg_CCCPro, "lblSwitchMsg_CCCPro");
            this.lblSwitchMsg_CCCPro.Name = "lblSwitchMsg_CCCPro";
            // 
            // menuAboutHelp_CCCPro
            // 
            resources.ApplyResources(this.menuAboutHelp_CCCPro, "menuAboutHelp_CCCPro");
            this.menuAboutHelp_CCCPro.Name = "menuAboutHelp_CCCPro";
            // 
            // ButtonHelpTT_CCCPro
            // 
            resources.ApplyResources(this.ButtonHelpTT_CCCPro, "ButtonHelpTT_CCCPro");
            this.ButtonHelpTT_CCCPro.Name = "ButtonHelpTT_CCCPro";
            // 
            // StringHolder
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.ButtonHelpTT_CCCPro);
            this.Controls.Add(this.menuAboutHelp_CCCPro);
            this.Controls.Add(this.lblSwitchMsg_CCCPro);
            this.Controls.Add(this.lblFactoryWarningMsg_CCCPro);
            this.Controls.Add(this.lblDisplayLanguage_CCCPro);
            this.Controls.Add(this.lblDBTitle_CCCPro);
            this.Controls.Add(this.lblstrDoneBtnTT_CCCPro);
            this.Controls.Add(this.lblstrBasicBtnTT_CCCPro);
            this.Controls.Add(this.lblNotificationDlgTitle_CCCPro);
            this.Controls.Add(this.lblCCCNotificationMsg_CCCPro);
            this.Controls.Add(this.AboutHelpDlg_lblLine5_CCCPro);
            this.Controls.Add(this.AboutHelpDlg_lblLine1_CCCPro);
            this.Controls.Add(this.AboutHelpDlg_Title_CCCPro);
            this.Controls.Add(this.WaitDetectText);
            this.Controls.Add(this.WaitReconstructText);
            this.Controls.Add(this.WaitFactoryText);
            this.Controls.Add(this.WaitCancelTxt);
            this.Controls.Add(this.lblstrSelectAdapter);
            this.Controls.Add(this.WaitApplyTxt);
            this.Controls.Add(this.lblstrHelpTT);
            this.Controls.Add(this.lblstrHomeTT);
            this.Controls.Add(this.pbCustView);
            this.Controls.Add(this.lblstrHVName);
            this.Controls.Add(this.lblstrGraphicsName);
            this.Controls.Add(this.menuProblemReport);
            this.Controls.Add(this.lblstrDefault_CV_Name);
            this.Controls.Add(this.lblstrDefault_LCD_Name);
            this.Controls.Add(this.lblstrDefault_TV_Name);
            this.Controls.Add(this.lblstrDefault_DFP_Name);
            this.Controls.Add(this.lblstrDefault_CRT_Name);
            this.Controls.Add(this.lblstrDefault_Device_Name);
            this.Controls.Add(this.pbNodeImageDef);
            this.Controls.Add(this.lblstrDefaultsBtnTT);
            this.Controls.Add(this.lblstrDiscardBtnTT);
            this.Controls.Add(this.lblstrApplyBtnTT);
            this.Controls.Add(this.lblstrBasicBtnTT);
            this.Controls.Add(this.lblstrDoneBtnTT);
            this.Controls.Add(this.pbDefaultBanner);
            this.Controls.Add(this.ButtonHelpTT);
            this.Controls.Add(this.ButtonViewTT);
            this.Controls.Add(this.ButtonHotkeysTT);
            this.Controls.Add(this.ButtonProfilesTT);
            this.Controls.Add(this.ButtonPrefTT);
            this.Controls.Add(this.menuHelpForThisPage);
            this.Controls.Add(this.menuGoToPRIRETIAComHelp);
            this.Controls.Add(this.menuHelpContents);
            this.Controls.Add(this.menuAboutHelp);
            this.Controls.Add(this.menuFactoryDefaultPref);
            this.Controls.Add(this.menuSelectLangPref);
            this.Controls.Add(this.menuSelectSkinPref);
            this.Controls.Add(this.menuShowIconInSysTrayPref);
            this.Controls.Add(this.menuHideSplashScrnPref);
            this.Controls.Add(this.menuHideTBTextPref);
            this.Controls.Add(this.menuHideTTPref);
            this.Controls.Add(this.menuAlwaysOnTopPref);
            this.Controls.Add(this.menuManagerProfiles);
            this.Controls.Add(this.menuLoadProfiles);
            this.Controls.Add(this.menuEventManager);
            this.Controls.Add(this.menuManagerHotkeys);
            this.Controls.Add(this.menuDefView);
            this.Controls.Add(this.menuEnableHotkeys);
            this.Controls.Add(this.menuCustView);
            this.Controls.Add(this.menuAdvView);
            this.Controls.Add(this.menuBasicView);
            this.Controls.Add(this.ButtonHelp);
            this.Controls.Add(this.ButtonPref);
            this.Controls.Add(this.ButtonProfiles);
            this.Controls.Add(this.ButtonHotkeys);
            this.Controls.Add(this.ButtonView);
            this.Name = "StringHolder";
            ((System.ComponentModel.ISupportInitialize)(this.pbDefaultBanner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbNodeImageDef)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCustView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }//End Strings class
    #endregion
}//End namespace
