using VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using Private_Foundation = VELVIVEX.LOG.Foundation.Private;
using Private_Localization_Foundation = VELVIVEX.Localization.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Dashboard
{
    public class DB_SwitchPXPageViewModel : DBPageViewModel
    {
        #region BINDING
        private SPowerXpress SPowerXpress = null;
        private SGraphicsCaste SGraphicsCaste = null;
        private static readonly string[] Switch_BindingLists = { "SwitchScheme_IsEnabled", 
                                                                 "SwitchScheme_Visibility", 
                                                                 "DynamicScheme_IsChecked", 
                                                                 "FixedScheme_IsChecked", 
                                                                 "SwitchScheme_Image"};

        private static readonly string Dashboard_Name = "Dashboard";
        private static readonly string PowerXpress_Name = "PowerXpress";
        private static readonly string DescNoPowerSource_Name = "DescNoPowerSource";

        #region Is_Enabled
        public bool SwitchScheme_IsEnabled
        {
            get
            {
                bool isEnabled = true;
                if (SPowerXpress != null && SPowerXpress.PXSchemeFeature.Active == false)
                {
                    isEnabled = false;
                }
                return isEnabled;
            }
        }
        #endregion

        #region Visibility
        public Visibility SwitchScheme_Visibility
        {
            get
            {
                Visibility visibility = Visibility.Visible;
                if (SPowerXpress != null && SPowerXpress.PXSchemeFeature.VisibleToPRIRETIA == false)
                {
                    visibility = Visibility.Collapsed;
                }
                return visibility;
            }
        }
        #endregion

        #region Image

        public ImageSource SwitchScheme_Image
        {
            get
            {
                ImageSource image = null;
                try
                {
                    PXScheme requestedScheme = (SPowerXpress != null) ? SPowerXpress.PXSchemeFeature.PXScheme.Requested : PXScheme.Undefined;
                    if (SGraphicsCaste != null)
                    {
                        if (PowerXpressMode.Type1 == SGraphicsCaste.PXMode)
                        {
                            if (PXScheme.Fixed == requestedScheme)
                                image =
                                    BitmapFrame.Create(
                                        new Uri(
                                            "pack://application:,,,/CLI.Aspect.PowerXpress.Graphics.Dashboard;component/Resources/Images/SGMethod_A+A_Fixed.png"));
                            else if (PXScheme.Dynamic == requestedScheme)
                                image =
                                    BitmapFrame.Create(
                                        new Uri(
                                            "pack://application:,,,/CLI.Aspect.PowerXpress.Graphics.Dashboard;component/Resources/Images/SGMethod_A+A_Dynamic.png"));
                        }
                        else if (PowerXpressMode.Type2 == SGraphicsCaste.PXMode)
                        {
                            if (PXScheme.Fixed == requestedScheme)
                                image =
                                    BitmapFrame.Create(
                                        new Uri(
                                            "pack://application:,,,/CLI.Aspect.PowerXpress.Graphics.Dashboard;component/Resources/Images/SGMethod_I+A_Fixed.png"));
                            else if (PXScheme.Dynamic == requestedScheme)
                                image =
                                    BitmapFrame.Create(
                                        new Uri(
                                            "pack://application:,,,/CLI.Aspect.PowerXpress.Graphics.Dashboard;component/Resources/Images/SGMethod_I+A_Dynamic.png"));
                        }
                    }
                }
                catch (IOException ex)
                {
                    LogMessages.LogError(ex.Message);
                }
                return image;
            }
        }

        #endregion

        #region Dynamic
        public bool DynamicScheme_IsChecked
        {
            get
            {
                bool isChecked = true;
                if (SPowerXpress != null)
                {
                    if (PXScheme.Dynamic != SPowerXpress.PXSchemeFeature.PXScheme.Requested)
                    {
                        isChecked = false;
                    }
                }
                return isChecked;
            }
            set
            {
                if (value)
                {
                    FixedScheme_IsChecked = false;
                    SPowerXpress.PXSchemeFeature.PXScheme.Requested = PXScheme.Dynamic;
                    if (PXScheme.Dynamic == SPowerXpress.PXSchemeFeature.PXScheme.Requested)
                        Put(SPowerXpress);
                    else
                        OnPropertyChanged("DynamicScheme_IsChecked");
                }
                else
                {
                    OnPropertyChanged("DynamicScheme_IsChecked");
                }
            }
        }
        #endregion

        #region Fixed
        public bool FixedScheme_IsChecked
        {
            get
            {
                bool isChecked = true;
                if (SPowerXpress != null)
                {
                    if (PXScheme.Fixed != SPowerXpress.PXSchemeFeature.PXScheme.Requested)
                    {
                        isChecked = false;
                    }
                }
                return isChecked;
            }
            set
            {
                if (value)
                {
                    DynamicScheme_IsChecked = false;
                    SPowerXpress.PXSchemeFeature.PXScheme.Requested = PXScheme.Fixed;
                    if (PXScheme.Fixed == SPowerXpress.PXSchemeFeature.PXScheme.Requested)
                        Put(SPowerXpress);
                    else
                        OnPropertyChanged("FixedScheme_IsChecked");
                }
                else
                {
                    OnPropertyChanged("FixedScheme_IsChecked");
                }
            }
        }
        #endregion

        public string FixedSchemeText
        {
            get
            {
                
                string[] streamPath = { Dashboard_Name, PowerXpress_Name};
                String noPowerSource = Private_Foundation.Settings.ReadSetting(streamPath, DescNoPowerSource_Name);
                bool isPowerSource = Services.TRUE(noPowerSource);
                if (isPowerSource == false)
                {
                    return Private_Localization_Foundation.PowerXpress.lblFixedSchemeText;
                }
                else
                {
                    return Private_Localization_Foundation.PowerXpress.lblFixedSchemeNoPowerSourceText;
                }
            }
        }

        #endregion

        #region INTERNAL

        internal DB_SwitchPXPageViewModel(string name)
            : base(name)
        {
        }

        #endregion

        #region PUBLIC
        public sealed override void Destroy()
        {
        }
        internal void PopulateAspect(SPowerXpress newSCCAA)
        {
            SPowerXpress = newSCCAA;

            if (SPowerXpress != null)
            {
                foreach (string bindingList in Switch_BindingLists)
                {
                    OnPropertyChanged(bindingList);
                }
            }
        }
        internal void PopulateCaste(SGraphicsCaste newSCCAA)
        {
            SGraphicsCaste = newSCCAA;
        }
        #endregion PUBLIC
    }
}
