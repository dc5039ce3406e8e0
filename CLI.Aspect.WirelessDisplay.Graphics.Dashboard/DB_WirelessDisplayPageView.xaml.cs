using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media.Media3D;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Shared;
using System.Xml.Serialization;
using System.Diagnostics;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Dashboard
{
    public partial class DB_WirelessDisplayPageView : System.Windows.Controls.UserControl
    {
        #region Member Data

    #region Member Data for DependencyProperty
    public static readonly DependencyProperty NotAvailableWirelessDisplaysProperty =
        DependencyProperty.Register(
        "NotAvailableWirelessDisplays",
        typeof(ObservableCollection<DB_WDInfoPageViewModel>),
        typeof(DB_WirelessDisplayPageView),
        new PropertyMetadata(null, OnNotAvailableWirelessDisplaysChangedStatic));
        #endregion // Member Data for DependencyProperty

        private static readonly String Device_Pairing_Exe = "DevicePairingWizard.exe";

        #endregion // Member Data

        #region Constructor

        /// <summary>
        /// Class constructor 
        /// </summary>
        public DB_WirelessDisplayPageView()
        {
            InitializeComponent();

            // Both the inner panel and the outer grid feed the same handler, so MinHeight follows
            // the content whichever one resizes.
            WirelesDisplayPagePanel.SizeChanged += new SizeChangedEventHandler(WirelesDisplayPagePanel_SizeChanged);
            WirelesDisplayPagePanel.Loaded += new RoutedEventHandler(WirelesDisplayPagePanel_Loaded);
            GridPanel.SizeChanged += new SizeChangedEventHandler(WirelesDisplayPagePanel_SizeChanged);
        }

        private void WirelesDisplayPagePanel_Loaded(object sender, RoutedEventArgs e)
        {
            // Keeps the control at least as tall as its content so the host cannot squeeze the
            // display lists. Measuring with an empty size forces layout to pick up the new
            // minimum.
            this.MinHeight = WirelesDisplayPagePanel.ActualHeight;
            this.Measure(new System.Windows.Size());
        }

        private void WirelesDisplayPagePanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.MinHeight = WirelesDisplayPagePanel.ActualHeight;
            this.Measure(new System.Windows.Size());
        }
        #endregion // Constructor

        #region Event Handlers
        private void TextBoxTextChangedEventHandler(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// This Add button is meant to bring up a separate window that would allow
        /// users to enable/disable DISCOVERY mode so that users can pair new WD.
        /// 
        /// </summary>
        private void btnAddDevice_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Starts the system pairing wizard as a separate process. Close only releases this
                // handle; the wizard keeps running.
                Process myProcess = Process.Start(Device_Pairing_Exe);
                myProcess.Close();
            }
            catch (Exception Ex)
            {
                // A failed start, for example when the executable cannot be found, is logged and
                // the page stays as it is.
                LogMessages.LogError(Ex.Message);
            }
        }

        #endregion // Event handlers

        #region Event Implementations

        #region Events: DependencyProperty'related events

        #region Events: DependencyPropertyChanged: // DependencyProperty <-- Property Converter

        public ObservableCollection<DB_WDInfoPageViewModel> NotAvailableWirelessDisplays
        {
            get { return (ObservableCollection<DB_WDInfoPageViewModel>)GetValue(NotAvailableWirelessDisplaysProperty); }
            set { SetValue(NotAvailableWirelessDisplaysProperty, value); }
        }
        #region Events: DependencyPropertyChanged: Static Event Handler to End static scope and handover to Non-Static Scope
        /// <summary>
        /// The parameter is the control whose property changed, despite its name matching the
        /// property field.
        /// </summary>
        static void OnNotAvailableWirelessDisplaysChangedStatic
        (
            DependencyObject NotAvailableWirelessDisplaysProperty,
            DependencyPropertyChangedEventArgs e
        )
        {
            DB_WirelessDisplayPageView DB_WirelessDisplayPageView_Control_ = NotAvailableWirelessDisplaysProperty as DB_WirelessDisplayPageView;

            if (null != DB_WirelessDisplayPageView_Control_)
            {
                // Writes the new collection back through the CLR property. A WPF dependency
                // property raises no change when the same value is set again, so this does not
                // recurse.
                DB_WirelessDisplayPageView_Control_.NotAvailableWirelessDisplays = e.NewValue as ObservableCollection<DB_WDInfoPageViewModel>;
            }
        }
        #endregion // Events: DependencyPropertyChanged'related events
        #endregion // Events: DependencyPropertyChanged: // DependencyProperty <-- Property Converter

        #endregion // Events: DependencyProperty'related events

        #endregion // Event Implementations
    }

    public partial class DB_WPSConnectingProcessDlg : Window
    {
        #region Member Data

        private CLI.Aspect.WirelessDisplay.Graphics.Shared.SWirelessDisplay S_;
        /// <summary>
        /// -1 marks "no display selected" until the constructor stores the caller's index.
        /// </summary>
        private Int32 WDSelectedIndex_ = -1;
       
        /// <summary>
        /// Given Dialog box visible seconds
        /// </summary>
        private Int32 TimeOutToShow_ = -1;
        
        /// <summary>
        /// Used for keeping track of elapsed time to display the count down timer in the repeat pin number dialog box
        /// </summary>
        private Int32 Elapsed_ = 0;

        /// <summary>
        /// Used for seting the time out timer in the repeat pin number dialog box
        /// </summary>
        private System.Windows.Threading.DispatcherTimer MyTimer_;

        #endregion // Member Data

        #region constructor

        public DB_WPSConnectingProcessDlg(SWirelessDisplay SWirelessDisplay, Int32 WDSelectedIndex, Int32 TimeOutToShow)
        {
            // Fields are stored before InitializeComponent so they are in place before the
            // window's Loaded handler reads them.
            WDSelectedIndex_ =  WDSelectedIndex;
            S_ = SWirelessDisplay;
            TimeOutToShow_ = TimeOutToShow;
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // If the capability is neither PIN nor PBC, the instruction text and PIN box keep
            // their XAML defaults.
            PairingControlFeature HWPairingControlFeature_ = S_.GetWirelessDisplaysPairingControlFeature(WDSelectedIndex_);
            if (HWPairingControlFeature_.WD_PairingCapability.Current.Equals(PairingCapability.PinNumber))
            {
                // PIN mode shows and enables the text box whose text btnOK_Click sends as the
                // requested PIN.
                PINNumberOrPushButtonInstructionText.Text = @"Please enter the pin number as it appears on the display:  ";
                PINNumberText.Visibility = Visibility.Visible;
                PINNumberText.IsEnabled = true;
            }
            else if (HWPairingControlFeature_.WD_PairingCapability.Current.Equals(PairingCapability.PushButton))
            {
                PINNumberOrPushButtonInstructionText.Text = @"Please push the button on the display.";
                // Push-button mode hides and disables the PIN box because no PIN is sent.
                PINNumberText.Visibility = Visibility.Collapsed;
                PINNumberText.IsEnabled = false;
            }
        }

        /// <summary>
        /// Will be called whenever a new Time tick event happens with my repeat PIN timer.
        /// gives the ability to close this dialog box once timer is done.
        /// </summary>
        /// <param name="myOb">reference object that this above method and timer are created.</param>
        /// <param name="myArgs">a system event args</param>
        private void TimerTickEventProcessing(object myOb, EventArgs myArgs)
        {
            try
            {
                Elapsed_ += (int)MyTimer_.Interval.TotalSeconds;
                // Each tick adds the timer interval in seconds to Elapsed_. Once the sum
                // reaches TimeOutToShow_, the timer stops, the counter resets and the dialog
                // closes, so the countdown also ends when the timeout is passed exactly.
                if (Elapsed_ >= TimeOutToShow_)
                {
                    MyTimer_.Stop();
                    Elapsed_ = 0;
                    this.Close();
                }

                //UI change
                TimeOutInSec.Text = (TimeOutToShow_ - Elapsed_).ToString() + "sec";
            }
            catch (Exception Ex)
            {
                LogMessages.Exception(Ex);
            }
        }

        #region Event Handlers
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }
        #endregion // Event handlers
        
        /// <summary>
        /// This method gets called as soon as user enters PIN in text box and hits OK button.
        /// </summary>
        /// <param name="sender"> some object that instantiates this method</param>
        /// <param name="e">system argument</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // ReportNullArgumentAndThrowException throws, so the lines below never run without
                // a shared object. The catch below logs the exception and leaves the dialog open.
                if (null == S_) LogMessages.ReportNullArgumentAndThrowException("Shared object is null.");
                // -1 is the field's initial value and means no display was chosen.
                if (-1 == WDSelectedIndex_) LogMessages.ReportNullArgumentAndThrowException("WirelessDisplay selected index is -1.");

                // The capability is read again on OK instead of being cached from Loaded, so the
                // request matches the display's current mode.
                PairingControlFeature HWPairingControlFeature_ = S_.GetWirelessDisplaysPairingControlFeature(WDSelectedIndex_);
                if (HWPairingControlFeature_.WD_PairingCapability.Current.Equals(PairingCapability.PushButton))
                {
                    // For push-button pairing only the request flag is set. Any typed PIN text is
                    // ignored.
                    HWPairingControlFeature_.WD_PushedButton.Requested = true;
                }
                else if (HWPairingControlFeature_.WD_PairingCapability.Current.Equals(PairingCapability.PinNumber))
                {
                    HWPairingControlFeature_.WD_PinNumber.Requested = PINNumberText.Text;
                }

                // Close the dialog AFTER setting the PIN numbers in the HWPairingControlFeature_ setting the pending in the transaction
                // else the pinnumberDialogBox object would never be available. 
                this.Close();

                LogMessages.LogError("About to call DoPut; PIN number entered.");
                LogMessages.LogError("About to call DoPut; PIN number set in client shared.");
                // Put sends the whole shared object, carrying the pending PIN or button request
                // set above. An exception here is logged after the dialog has already closed.
                S_.IAspect.Put(S_);
            }
            catch (Exception Ex)
            {
                LogMessages.Exception(Ex);
            }

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion // constructor
    }

}
