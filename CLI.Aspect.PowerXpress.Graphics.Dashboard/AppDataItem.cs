namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Dashboard
{
    #region PXAPI Namespaces
    using VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Shared;
    #endregion

    #region Windows Namespaces
    using System;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using System.Windows.Input;
    using System.Collections.Generic;
    using System.Windows.Interop;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    #endregion

    #region ASDK Namespaces
    using VELVIVEX.CLI.Component.Client.Shared.Private;
    using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.Localization.Foundation.Private;
    using PowerXpress = VELVIVEX.Localization.Foundation.Private.PowerXpress;
    #endregion

    /// <summary>
    /// Instances of this class are use to populate the datagrid shown in PowerXpress summary page.
    /// </summary>
    public class AppDataItem : DBPageViewModel
    {
        #region PrivateData    

        /// <summary>
        /// This is one static instance shared by all rows. It must be assigned before any row is
        /// clicked, because the update reads its feature lists.
        /// </summary>
        private static SPowerXpress_Dynamic SPX_Dynamic_ = null;
        private ImageSource AppIcon_ = null;
        private string AppName_ = null;
        private string AppPath_ = null;
        private string GPUConfiguration_ = null;
        private string AppNameTooltip_ = null;
        private string GPUConfigTooltip_ = null;
        private ICommand GPUConfigCommand_ = null;
        /// <summary>
        /// The serial number is also used as the index into the imported or browsed list when saving.
        /// </summary>
        private int SerialNumber_ = 0;//SerialNumber present in the PXApplicationListFeature
        /// <summary>
        /// The item type decides which feature list a toggle is written to.
        /// </summary>
        private APPTYPE AppType_ = APPTYPE.IMPORTED;
        #endregion

        /// <summary>
        /// Static PowerXpress object which will used by all the instances of the class.
        /// </summary>
        public static SPowerXpress_Dynamic SPX_Dynamic
        {
            get { return AppDataItem.SPX_Dynamic_; }
            set { AppDataItem.SPX_Dynamic_ = value; }
        }

        /// <summary>
        /// Application icon of the application identified with executable file name and path.
        /// </summary>
        public ImageSource AppIcon
        {
            get
            {
                return AppIcon_;
            }
            set
            {
                AppIcon_ = value;
            }
        }

        /// <summary>
        /// Application name of the application.
        /// </summary>
        public string AppName
        {
            get
            {
                return AppName_;
            }
            set
            {
                AppName_ = value;
            }
        }

        /// <summary>
        /// ToolTip for the application name.
        /// </summary>
        public string AppNameTooltip
        {
            get
            {
                return AppNameTooltip_;
            }
            set
            {
                AppNameTooltip_ = value;
            }
        }

        /// <summary>
        /// Path of the application executable.
        /// </summary>
        public string AppPath
        {
            get
            {
                return AppPath_;
            }
            set
            {
                AppPath_ = value;
            }
        }

        /// <summary>
        /// GPU configuration of the application which will be either of the state "Performance" or "Power Saving".
        /// </summary>
        public string GPUConfiguration
        {
            get
            {
                return GPUConfiguration_;
            }
            set
            {
                GPUConfiguration_ = value;
                // This is the only property of the item that raises a change notification. The
                // others are set when the item is built.
                OnPropertyChanged("GPUConfiguration");
            }
        }

        /// <summary>
        /// GPU configuration tooltip of the application.
        /// </summary>
        public string GPUConfigTooltip
        {
            get
            {
                return GPUConfigTooltip_;
            }
            set
            {
                GPUConfigTooltip_ = value;
            }
        }

        /// <summary>
        /// Command to invoke when user clicks the GPU Configuration.
        /// </summary>
        public ICommand GPUConfigCommand
        {
            get
            {
                return GPUConfigCommand_;
            }
        }

        /// <summary>
        /// Serial Number of the app in the PowerXpress application list space.
        /// </summary>
        public int SerialNumber
        {
            get
            {
                return SerialNumber_;
            }
            set
            {
                SerialNumber_ = value;
            }
        }

        /// <summary>
        /// Constructor for the AppDataItem
        /// </summary>
        /// <param name="serialNumber">SerialNo of the app item in PowerXpress Graphics Application like data item</param>
        /// <param name="appType">Type of Application Like Desktop Applications, Imported Applications, Browsed Applications</param>
        /// <param name="appName">Name of the item which should be displayed in Applications Tab in PowerXpress</param>
        /// <param name="appPath">Path in which the Application is present in the system.</param>
        /// <param name="gpuConfig">GPU Configuration of the application</param>
        /// <param name="appVersion">Version of the Application</param>
        public AppDataItem(int serialNumber, APPTYPE appType, string appName, string appPath, int gpuConfig, string appVersion)
            : base("AppDataItem")
        {
            SerialNumber_ = serialNumber;
            AppType_ = appType;
            AppName_ = appName;
            AppPath_ = appPath;
            // Tooltip string
            string fullPath = GetAppFullPath(appName, appPath);
            // The full path is built once and used for both the tooltip and the icon lookup.
            AppNameTooltip_ = GetAppTooltip(fullPath, appVersion);
            SeAppGPUConfig(gpuConfig);
            //Extract the icon of the application from the executable
            using (Icon appIcon = System.Drawing.Icon.ExtractAssociatedIcon(fullPath))
            using (System.Drawing.Bitmap appBitmap = appIcon.ToBitmap())
            {
                // The icon is converted to a WPF image source so it can be bound in the grid.
                AppIcon_ = GetBitmapSource(appBitmap);
            }
            // Clicking the configuration cell runs this command, which passes the row item back to
            // the toggle.
            GPUConfigCommand_ = new RelayCommand(GPUConfig_Clicked);
        }

        public override sealed void Destroy()
        {
        }

        [DllImport("gdi32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Returns the image source for the bitmap image passed.
        /// </summary>
        /// <param name="_image">Image </param>
        /// <returns>BitmapSource of the image provided</returns>
        private BitmapSource GetBitmapSource(System.Drawing.Bitmap _image)
        {
            BitmapSource bmpSrc = null;
            try
            {
                System.Drawing.Bitmap bmpImg = _image;
                // The GDI bitmap handle from the System.Drawing image is wrapped as a WPF
                // BitmapSource at its full size.
                IntPtr hBitmap = bmpImg.GetHbitmap();
                try
                {
                    bmpSrc = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                     hBitmap,
                     IntPtr.Zero,
                     Int32Rect.Empty,
                     BitmapSizeOptions.FromEmptyOptions());
                }
                finally
                {
                    DeleteObject(hBitmap);
                }
            }
            catch (Exception e)
            {
                // If the conversion fails, the error is logged and the row gets a null icon
                // instead of an exception.
                LogMessages.LogError(e.Message);
            }
            return bmpSrc;
        }

        /// <summary>
        /// Returns the full path of the applicationPath which includes the Path name and the exeutable name.
        /// </summary>
        /// <param name="appName">Name of the application</param>
        /// <param name="appPath">Path of the application</param>
        /// <returns>Returns the full path of the application with path and the name</returns>
        private string GetAppFullPath(string appName, string appPath)
        {
            string fullPath = string.Empty;
            if (!string.IsNullOrEmpty(appName) && !string.IsNullOrEmpty(appPath))
            {
                // Both parts are required. For example, "C:\Apps" and "game.exe" give
                // "C:\Apps\game.exe". If either part is null or empty, the result is an empty
                // string.
                fullPath = appPath + System.IO.Path.DirectorySeparatorChar + appName;
            }
            return fullPath;
        }

        /// <summary>
        /// Returns the tool tip generated for the application which includes the path and the version of the application.
        /// </summary>
        /// <param name="appFullPath">Complete path(includes path and name) of the application</param>
        /// <param name="appVersion">Version of the application</param>
        /// <returns>Tooltip text for the application</returns>
        private string GetAppTooltip(string appFullPath, string appVersion)
        {
            string tooltip = string.Empty;
            if (!string.IsNullOrEmpty(appFullPath))
            {
                tooltip = String.Format(PowerXpress.lblAppPath, appFullPath);
            }
            if (!string.IsNullOrEmpty(appVersion))
            {
                // With both values present, the tooltip is the path line, a new line, then the
                // version line. With no path, only the version line is used. With neither, the
                // tooltip is empty.
                tooltip = string.IsNullOrEmpty(tooltip) ? String.Format(PowerXpress.lblAppVersion, appVersion) : tooltip + Environment.NewLine + String.Format(PowerXpress.lblAppVersion, appVersion);
            }
            return tooltip;
        }

        /// <summary>
        /// The state of the application in the UI
        /// </summary>
        private bool SeAppGPUConfig(int state)
        {
            // An unrecognised state leaves the label and tooltip as they were, which is null for a
            // new item. The method returns true in every case.
            switch ((int)state)
            {
                case (int)GPUConfig.NOT_ASSIGNED:
                    GPUConfiguration = PowerXpress.lblNotAssignedState;
                    // The tooltip is set through the field, so no change notification is raised
                    // for it.
                    GPUConfigTooltip_ = PowerXpress.lblTTNotAssignedState;
                    break;
                case (int)GPUConfig.POWER_SAVING:
                    GPUConfiguration = PowerXpress.lblPowerSavingState;
                    GPUConfigTooltip_ = PowerXpress.lblTTPowerSavingState;
                    break;
                case (int)GPUConfig.PERFORMANCE:
                    GPUConfiguration = PowerXpress.lblPerformanceState;
                    GPUConfigTooltip_ = PowerXpress.lblTTPerformanceState;
                    break;
                default:
                    break;
            }
            return true;
        }

        /// <summary>
        /// This method toggles the GPU configuration based on the input parameter.
        /// </summary>
        /// <param name="appDataItem">List item of the Application to be changed</param>
        private void UpdateGPUConfig(AppDataItem appDataItem)
        {
            try
            {
                if (appDataItem != null)
                {
                    string strGPU2UIAssignment = appDataItem.GPUConfiguration;
                    GPUConfig intGPUConfig = GPUConfig.NOT_ASSIGNED;

                    // The toggle rule is that "not assigned" or "power saving" becomes
                    // "performance", and "performance" becomes "power saving". Any other label
                    // keeps its text, so the check below finds no change and nothing is saved.
                    if ((strGPU2UIAssignment.Equals(PowerXpress.lblNotAssignedState)) || (strGPU2UIAssignment.Equals(PowerXpress.lblPowerSavingState)))
                    {
                        strGPU2UIAssignment = PowerXpress.lblPerformanceState;
                        intGPUConfig = GPUConfig.PERFORMANCE;
                    }
                    else if (strGPU2UIAssignment.Equals(PowerXpress.lblPerformanceState))
                    {
                        strGPU2UIAssignment = PowerXpress.lblPowerSavingState;
                        intGPUConfig = GPUConfig.POWER_SAVING;
                    }
                    // Comparing with the label read above means nothing is written when the toggle
                    // found no matching state.
                    if (strGPU2UIAssignment != appDataItem.GPUConfiguration)
                    {
                        // This goes through the property setter so the grid is notified and shows
                        // the new label straight away.
                        appDataItem.GPUConfiguration = strGPU2UIAssignment;

                        //Do the changes in the hardware level.
                        List<PXApplication> arrPxApplication = new List<PXApplication>();
                        PXApplicationList modfiedPXApplicationList;
                        PXApplication modifiedApplication = new PXApplication();
                        // Item types other than imported and browsed update the label only;
                        // nothing is sent for them.
                        if (APPTYPE.IMPORTED == appDataItem.AppType_)
                        {
                            List<PXApplication> loPXApplicationsList = SPX_Dynamic.PXApplicationListFeature.Control.Requested.PXApplicationsList;

                            // Find out the item which needs to be changed
                            for (int i = 0; i < loPXApplicationsList.Count; i++)
                            {
                                // The serial number is matched against the position in the
                                // requested imported list, so it must equal the entry's index
                                // there. Only that entry is replaced with an edited copy; every
                                // other entry is carried over as it is.
                                if (appDataItem.SerialNumber_ == i)  //This is the application which need to be changed.
                                {
                                    // The edit goes onto a copy filled from the current entry. The
                                    // new list gets the copy, and the object in the existing
                                    // requested list is left with its old setting.
                                    modifiedApplication.CloneInfo(loPXApplicationsList[i]);
                                    modifiedApplication.GPUConfig = (int)intGPUConfig;
                                    arrPxApplication.Add(modifiedApplication);
                                }
                                else
                                {
                                    arrPxApplication.Add(loPXApplicationsList[i]);
                                }
                            }

                            modfiedPXApplicationList = new PXApplicationList(arrPxApplication);
                            // Add this Application to the list along with other already available applications
                            SPX_Dynamic.PXApplicationListFeature.Control.Requested = modfiedPXApplicationList;
                            //CCAA Put
                            SPX_Dynamic.IAspect.Put(SPX_Dynamic);
                        }
                        else if (APPTYPE.BROWSED == appDataItem.AppType_)
                        {
                            List<PXApplication> loPXApplicationsList = SPX_Dynamic.PXBrowsedApplicationListFeature.Control.Requested.PXApplicationsList;
                            if ((null != loPXApplicationsList) && (loPXApplicationsList.Count > 0))
                            {
                                // The serial number is the entry's index in the requested browsed
                                // list. Only that entry is replaced with an edited copy; every other
                                // entry is carried over as it is. If the list is null or empty,
                                // nothing is sent, but the label was already changed above.
                                arrPxApplication.AddRange(loPXApplicationsList);
                                modifiedApplication.CloneInfo(loPXApplicationsList[appDataItem.SerialNumber_]);
                                modifiedApplication.GPUConfig = (int)intGPUConfig;
                                arrPxApplication[appDataItem.SerialNumber_] = modifiedApplication;
                                modfiedPXApplicationList = new PXApplicationList(arrPxApplication);
                                // Add this Application to the list along with other already available browsed applications
                                SPX_Dynamic.PXBrowsedApplicationListFeature.Control.Requested = modfiedPXApplicationList;
                                //CCAA Put
                                SPX_Dynamic.IAspect.Put(SPX_Dynamic);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is only logged. The label set above stays changed even if sending
                // did not complete.
                LogMessages.LogError(ex.Message);
            }
        }

        private void GPUConfig_Clicked(object param)
        {
            // The command parameter is expected to be the clicked row. Anything else becomes null
            // and is ignored by the null check.
            UpdateGPUConfig(param as AppDataItem);
        }
    }

    /// <summary>
    /// Used by the Combo box to display the values in the switch application
    /// </summary>
    public class PXPowerPlanComboBoxItem : BaseViewModel
    {
        /// <summary>
        /// The text starts empty rather than null, so ToString returns an empty string before any
        /// text is set.
        /// </summary>
        private string ItemText_ = "";
        private string ItemTooltip_ = "";

        public PXPowerPlanComboBoxItem()
            : base("PXPowerPlanComboBoxItem") { }

        public override void Destroy() { }

        public string ItemText
        {
            get { return ItemText_; }
            // The setter raises a notification so bound drop-down text refreshes when it changes.
            set { ItemText_ = value; OnPropertyChanged("ItemText"); }
        }

        public string ItemTooltip
        {
            get { return ItemTooltip_; }
            // Like the text, the tooltip raises a notification so bound views update.
            set { ItemTooltip_ = value; OnPropertyChanged("ItemTooltip"); }
        }

        /// <summary>
        /// The combo box shows the item text through ToString.
        /// </summary>
        public override string ToString()
        {
            return this.ItemText;
        }
    }
}
