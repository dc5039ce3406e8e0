/*
 * Builds and shows a modal message dialog over a WPF window and its view model. The caller sets
 * texts, an image, button IDs, an optional help handler and optional auto-close seconds.
 * ShowDialog copies these into MainWindowViewModel, turns the IDs into button view models, shows
 * MainWindowView modally and returns the ID stored in ReturnButton_. The window cancels every
 * close attempt until AllowClose is set by a button press, a Cancel button, a lone OK button or
 * the auto-close countdown. The countdown runs on a thread-pool timer and closes the window
 * through its dispatcher, returning the default button.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using VELVIVEX.CLI.Component.CCCMessageBox.Base;
using VELVIVEX.CLI.Component.CCCMessageBox.DlgButtonCommands;
using VELVIVEX.CLI.Component.CCCMessageBox.ViewModels;
using VELVIVEX.CLI.Component.CCCMessageBox.Views;
using DarkUncommon = VELVIVEX.Localization.Foundation.Private.Common;

namespace VELVIVEX.CLI.Component.CCCMessageBox
{
    public partial class CCCMessageBox
    {
        /// <summary>
        /// Several names are aliases. ID_WARNING, Warning and imgAlert equal WARNING (2), and
        /// Question equals INFO (1), so GetCaptionImage gives them the same pictures as their
        /// targets.
        /// </summary>
        public enum IMAGEID
        {
            ERROR = 0,
            INFO,
            WARNING,
            ID_WARNING = WARNING,
            // The Displays Manager 2 dashboard's names.
            Warning = WARNING, Question = INFO, imgAlert = WARNING
        }

        /// <summary>
        /// Returning true lets the dialog close after Help is pressed; returning false keeps it
        /// open (see CreateButton).
        /// </summary>
        public delegate bool HelpHandlerDeligate();

        public HelpHandlerDeligate HelpHandler { set { HelpHandler_ = value; } }

        /// <summary>
        /// Each set builds a fresh Image through GetCaptionImage and replaces CaptionImage.
        /// </summary>
        public IMAGEID BuiltinCaptionImage { set { this.CaptionImage = CCCMessageBox.GetCaptionImage(value); } }

        /// <summary>
        /// These four values are copied into the view model only when ShowDialog runs.
        /// </summary>
        public string TitleBarText { get; set; }
        public ImageSource Icon { get; set; }

        public string CaptionText { get; set; }
        public Image CaptionImage { get; set; }

        /// <summary>
        /// The setter does nothing once auto-close seconds are positive, so a dialog built with the
        /// auto-close constructor keeps the checkbox hidden. Any accepted set, true or false, makes
        /// the checkbox visible.
        /// </summary>
        public bool isDismissable
        {
            get { return mainWindowViewModel_.isDismissable; }
            set
            {
                if (AutoCloseSec_ <= 0)
                {
                    mainWindowViewModel_.isDismissable = value;
                    dismissableVisibility_ = Visibility.Visible;
                }
            }
        }

        public string DismissableText
        {
            get {return mainWindowViewModel_.DismissableText;}
            set { mainWindowViewModel_.DismissableText = value;}
        }

        public BaseViewModel DialogContent
        {
            get { return mainWindowViewModel_.DialogContent; }
            set { mainWindowViewModel_.DialogContent = value; }
        }

        public DefaultDialogViewModel DefaultDialogContent
        {
            get { return mainWindowViewModel_.DialogContent as DefaultDialogViewModel; }
        }

        /// <summary>
        /// ShowDialog turns these IDs into buttons in array order through AddButton. IDs that
        /// AddButton does not handle produce no button; labelled buttons go through
        /// AddCustomButton.
        /// </summary>
        public long[] DialogButtons
        {
            get { return DialogButtons_; }
            set { DialogButtons_ = value; }
        }

        public Window Owner
        {
            get { return mainWindowView_.Owner; }
            set { mainWindowView_.Owner = value; }
        }

        private readonly string DlgDictionary = "pack://application:,,,/CLI.Foundation;component/Controls/CCCMessageBox/Dictionaries/ResourceDictionary.xaml";

        public const long IDOK      = 1;
        public const long IDCANCEL  = 2;
        public const long IDABORT   = 3;
        public const long IDRETRY   = 4;
        public const long IDIGNORE  = 5;
        public const long IDYES     = 6;
        public const long IDNO      = 7;
        public const long IDCONTINUE= 8;
        public const long IDTRYAGAIN= 9;
        /// <summary>
        /// Private, so callers normally get a Help button by setting HelpHandler, after which
        /// ShowDialog appends it after the other buttons.
        /// </summary>
        private const long IDHELP   = 10;

        public const long CUSTOM    = 20;

        private MainWindowViewModel mainWindowViewModel_;
        private MainWindowView mainWindowView_;
        private ResourceDictionary mainWindowResourceDictionary_;
        private long ReturnButton_;
        private long DefaultButton_;
        /// <summary>
        /// Starts Collapsed and becomes Visible only through the isDismissable setter.
        /// </summary>
        private Visibility dismissableVisibility_;
        private long[] DialogButtons_;
        private HelpHandlerDeligate HelpHandler_ = null;
        /// <summary>
        /// Remaining seconds of the countdown; 0 or less means the dialog never closes by itself.
        /// </summary>
        private int AutoCloseSec_;
        /// <summary>
        /// Placeholder that is replaced by the remaining seconds; the AutoCloseTextTemplate setter
        /// rejects templates without it.
        /// </summary>
        private static readonly string TIMER_SYMBOL = "%s";
        private Timer _autocloseTimer;
        private String AutoCloseTextTemplate_;



        private delegate void MethodInvoker();

        public String AutoCloseTextTemplate
        {
            get { return AutoCloseTextTemplate_; }
            // A template lacking "%s" is ignored silently, and a null value throws because
            // Contains is called on it.
            set
            {
                if (value.Contains(TIMER_SYMBOL))
                {
                    AutoCloseTextTemplate_ = value;
                }
            }
        }


        public CCCMessageBox()
        {
            // Work around to alleviate unknown url in test app
            if (UriParser.IsKnownScheme("pack") == false)
            {
                // Reading Application.Current makes WPF register the pack URI scheme, so the pack
                // URIs below can be parsed; only the read matters.
                Application current = Application.Current;
            }
            
            dismissableVisibility_ = Visibility.Collapsed;
            var uri = new Uri(this.DlgDictionary, UriKind.Absolute);
            mainWindowResourceDictionary_ = new ResourceDictionary { Source = uri };
            mainWindowView_ = new MainWindowView();
            mainWindowViewModel_ = new MainWindowViewModel();
            mainWindowViewModel_.MinHeight = 100;
            mainWindowViewModel_.MaxHeight = 150;
            mainWindowViewModel_.MinWidth = 400;
            mainWindowViewModel_.MaxWidth = 600;
            // A default content view model is installed so that ShowDialog's caption copy has a
            // target. If the caller assigns another BaseViewModel to DialogContent,
            // DefaultDialogContent returns null.
            this.mainWindowViewModel_.DialogContent = new DefaultDialogViewModel();
            mainWindowView_.DataContext = mainWindowViewModel_;
            mainWindowView_.Resources.MergedDictionaries.Add(mainWindowResourceDictionary_);
            // While AllowClose is false, the window's Closing handler cancels the title bar close
            // and Alt+F4.
            mainWindowView_.AllowClose = false;
            Uri defaultIconUri = new Uri("pack://application:,,,/CLI.Foundation;component/Controls/CCCMessageBox/Resources/TitleIcons/default.ico");
            this.Icon = BitmapFrame.Create(defaultIconUri);
            // 0 is not a button ID, so 0 is returned when the window closes without a press and
            // nothing set a result, for example an auto-close with no default button.
            this.ReturnButton_ = 0;
            this.DefaultButton_ = 0;
            this.AutoCloseTextTemplate_ = DarkUncommon.Closing_Timered;
        }

        public CCCMessageBox(string message, string title, IMAGEID image)
            : this()
        {
            this.CaptionText = message;
            this.TitleBarText = title;
            this.BuiltinCaptionImage = image;
        }

        public CCCMessageBox(string message, string title, IMAGEID image, long[] buttons)
            : this(message, title, image)
        {
            this.DialogButtons = buttons;
        }

        public CCCMessageBox(string message, string title, IMAGEID image, long[] buttons, int autocloseSeconds) : this(message, title, image, buttons)
        {
            // autocloseSeconds of 0 or below leaves auto-close off. The template goes through the
            // property, so it is kept only if it contains "%s".
            if (0 < autocloseSeconds)
            {
                this.AutoCloseSec_     = autocloseSeconds;
                this.AutoCloseTextTemplate = DarkUncommon.Closing_Timered;
            }
        }

        /// <summary>
        /// The dictionary is merged after the built-in one, so its resources take precedence for
        /// keys that both define.
        /// </summary>
        public void AddResourceDictionary(Uri uri)
        {
            ResourceDictionary rd = new ResourceDictionary { Source = uri };
            this.mainWindowView_.Resources.MergedDictionaries.Add(rd);
        }

        public void SetTitleBarIcon(Uri uri)
        {
            Icon = BitmapFrame.Create(uri);
        }

        /// <summary>
        /// The order matters. Buttons must exist before the lone-OK check and the default marking,
        /// and the owner and timer must be set up before the blocking ShowDialog call.
        /// </summary>
        public long ShowDialog(Window owner)
        {
            mainWindowViewModel_.isDismissableVisible = this.dismissableVisibility_;
            mainWindowViewModel_.TitleBarIcon = this.Icon;
            mainWindowViewModel_.TitleBarText = TitleBarText;
            mainWindowViewModel_.DialogContent.DialogCaptionText = this.CaptionText;
            mainWindowViewModel_.DialogContent.DialogCaptionImage = this.CaptionImage;
            if (null != this.DialogButtons_)
            {
                foreach (long button in this.DialogButtons_)
                {
                    this.AddButton(button);
                }
            }
            // With DialogButtons = { IDOK }, the window may be closed from the title bar, and both
            // that close and the OK press return IDOK. OK also becomes the default button.
            if (1 == mainWindowViewModel_.DialogButtons.Count && IDOK == mainWindowViewModel_.DialogButtons[0].ButtonID)
            {
                this.mainWindowView_.AllowClose = true;
                this.ReturnButton_ = IDOK;
                this.SetDefaultButton(IDOK);
            }

            // Marks only the first button whose ID equals DefaultButton_. While DefaultButton_ is
            // 0, no button matches unless a custom button uses ID 0.
            foreach (DlgButtonViewModel button in this.mainWindowViewModel_.DialogButtons)
            {
                if (button.ButtonID == this.DefaultButton_)
                {
                    button.IsDefault = true;
                    break;
                }
            }
            if (null != this.HelpHandler_)
            {
                this.AddButton(IDHELP);
            }
            // If assigning the owner throws, the dialog is shown without an owner.
            try
            {
                this.mainWindowView_.Owner = owner;
            }
            catch (Exception)
            {
                this.mainWindowView_.Owner = null;
            }

            // Only a null owner makes the dialog topmost; a failed owner assignment does not.
            if (null == owner)
            {
                this.mainWindowView_.Topmost = true;
            }

            this.mainWindowViewModel_.IsAutoCloseVisible = this.AutoCloseSec_ > 0 ? Visibility.Visible : Visibility.Collapsed;


            if (0 < this.AutoCloseSec_)
            {
                // For example, a template "closing in %s" with 5 seconds left produces "closing in
                // 5".
                this.mainWindowViewModel_.AutoCloseText = this.AutoCloseTextTemplate_ != null ? this.AutoCloseTextTemplate_.Replace(TIMER_SYMBOL, this.AutoCloseSec_.ToString()) : null;
                this.mainWindowViewModel_.IsAutoCloseVisible = Visibility.Visible;
                // A System.Threading.Timer first fires after 1000 ms and then every 1000 ms on a
                // thread-pool thread, not on the window's thread.
                this._autocloseTimer = new Timer(this.AutocloseTimerElapsed, null, 1*1000, 1*1000);
            }

            // This call blocks until the window closes; the timer is then disposed so that no
            // further ticks arrive.
            this.mainWindowView_.ShowDialog();
            if (this._autocloseTimer != null)
            {
                _autocloseTimer.Dispose();
                this._autocloseTimer = null;
            }
            return this.ReturnButton_;
        }

        /// <summary>
        /// Each tick takes off one second. With 3 seconds, the ticks leave 2, then 1 (updating the
        /// text), and the third tick reaches 0 and closes the window instead of updating the text.
        /// </summary>
        private void AutocloseTimerElapsed(Object ob)
        {
            if (0 < this.AutoCloseSec_)
            {
                this.AutoCloseSec_--;
                if (this.AutoCloseSec_ == 0)
                {
                    this.CloseMainWindow();
                    return;
                }
                this.mainWindowViewModel_.AutoCloseText = this.AutoCloseTextTemplate_ != null ? this.AutoCloseTextTemplate_.Replace(TIMER_SYMBOL, this.AutoCloseSec_.ToString()) : null;
            }
        }

        private void CloseMainWindow()
        {
            // A timer tick arrives off the UI thread, and a WPF window can only be closed on its
            // own thread, so the method re-runs itself through the dispatcher.
            if (this.mainWindowView_ != null && this.mainWindowView_.Dispatcher != null && !this.mainWindowView_.Dispatcher.CheckAccess())
            {
                this.mainWindowView_.Dispatcher.Invoke(new CCCMessageBox.MethodInvoker(CloseMainWindow));
                return;
            }

            if (this.mainWindowView_ != null)
            {
                // An auto-close reports the default button, which is 0 when SetDefaultButton was
                // never called successfully.
                this.ReturnButton_ = this.DefaultButton_;
                this.mainWindowView_.AllowClose = true;
                this.mainWindowView_.Close();
            }
        }
        
        /// <summary>
        /// Buttons are appended in call order, and IDs that are not listed are ignored silently.
        /// Adding Cancel also allows closing and presets the result to IDCANCEL, so a title-bar
        /// close reports Cancel.
        /// </summary>
        public void AddButton(long ButtonID)
        {
            switch (ButtonID)
            {
            case IDOK:
                this.mainWindowViewModel_.DialogButtons.Add(CreateButton(ButtonID, DarkUncommon.Alt_OK));
                break;
            case IDCANCEL:
                DlgButtonViewModel cancel = CreateButton(ButtonID, DarkUncommon.Alt_Cancel);
                cancel.IsCancel = true;
                this.mainWindowView_.AllowClose = true;
                this.ReturnButton_ = IDCANCEL;
                this.mainWindowViewModel_.DialogButtons.Add(cancel);
                break;
            case IDABORT:
                this.mainWindowViewModel_.DialogButtons.Add(CreateButton(ButtonID, DarkUncommon.Alt_Abort));
                break;
            case IDRETRY:
                this.mainWindowViewModel_.DialogButtons.Add(CreateButton(ButtonID, DarkUncommon.Alt_Retry));
                break;
            case IDIGNORE:
                this.mainWindowViewModel_.DialogButtons.Add(CreateButton(ButtonID, DarkUncommon.Alt_Ignore));
                break;
            case IDYES:
                this.mainWindowViewModel_.DialogButtons.Add(CreateButton(ButtonID, DarkUncommon.Alt_Yes));
                break;
            case IDNO:
                this.mainWindowViewModel_.DialogButtons.Add(CreateButton(ButtonID, DarkUncommon.Alt_No));
                break;
            case IDCONTINUE:
                this.mainWindowViewModel_.DialogButtons.Add(CreateButton(ButtonID, DarkUncommon.Alt_Continue));
                break;
            case IDTRYAGAIN:
                this.mainWindowViewModel_.DialogButtons.Add(CreateButton(ButtonID, DarkUncommon.Alt_TryAgain));
                break;
            case IDHELP:
                this.mainWindowViewModel_.DialogButtons.Add(CreateButton(ButtonID, DarkUncommon.Alt_Help));
                break;

            }
        }
        
        /// <summary>
        /// Accepts any ID and label. A custom ID equal to IDHELP (10) also runs the help handler,
        /// because CreateButton checks only the ID.
        /// </summary>
        public void AddCustomButton(long ButtonID, string Label)
        {
            this.mainWindowViewModel_.DialogButtons.Add(CreateButton(ButtonID, Label));
        }
        
        /// <summary>
        /// Searches the buttons already created first and then the pending DialogButtons_ IDs, so
        /// the method can be called before ShowDialog. For example, with DialogButtons = { IDYES,
        /// IDNO }, SetDefaultButton(IDNO) is found in DialogButtons_. An ID found in neither place
        /// throws ArgumentException.
        /// </summary>
        public void SetDefaultButton(long ButtonId)
        {
            if (null != mainWindowViewModel_.DialogButtons)
            {
                foreach (DlgButtonViewModel button in mainWindowViewModel_.DialogButtons)
                {
                    if (button.ButtonID == ButtonId)
                    {
                        this.DefaultButton_ = ButtonId;
                        return;
                    }
                }
            }
            if (null != DialogButtons_)
            {
                foreach (long button in this.DialogButtons_)
                {
                    if (button == ButtonId)
                    {
                        this.DefaultButton_ = ButtonId;
                        return;
                    }
                }
            }
            throw new System.ArgumentException("ButtonId is not valid");
        }

        private static Image GetCaptionImage(IMAGEID id)
        {
            Image ret = new Image();
            // An id with no matching case gives an Image with no Source.
            switch (id)
            {
                case IMAGEID.ERROR:
                    ret.Source = BitmapFrame.Create(new Uri("pack://application:,,,/CLI.Foundation;component/Controls/CCCMessageBox/Resources/DialogImages/error.png"));
                    break;
                case IMAGEID.INFO:
                    ret.Source = BitmapFrame.Create(new Uri("pack://application:,,,/CLI.Foundation;component/Controls/CCCMessageBox/Resources/DialogImages/info.png"));
                    break;
                case IMAGEID.WARNING:
                    ret.Source = BitmapFrame.Create(new Uri("pack://application:,,,/CLI.Foundation;component/Controls/CCCMessageBox/Resources/DialogImages/warning.png"));
                    break;
            }
            return ret;
        }

        private DlgButtonViewModel CreateButton(long ButtonID, string Text)
        {
            // The command casts its parameter to DlgButtonViewModel, so the view must pass the
            // button's own view model. Any other object makes the cast throw.
            DlgButtonViewModel ret = new DlgButtonViewModel
                {
                    Label = Text,
                    ButtonID = ButtonID,
                    IsCancel = false,
                    ButtonCommand = new DlgButtonCommand((obj) =>
                        {
                            // A button press records its ID and closes, unless it is Help and the
                            // help handler returns false.
                            bool closeOK = true;
                            DlgButtonViewModel btn = (DlgButtonViewModel)obj;

                            if ((CCCMessageBox.IDHELP == btn.ButtonID) && (null != this.HelpHandler_))
                            {
                                closeOK = this.HelpHandler_.Invoke();
                            }
                            if (closeOK)
                            {
                                this.ReturnButton_ = btn.ButtonID;
                                // AllowClose must be set before Close, because otherwise the
                                // Closing handler cancels the close.
                                this.mainWindowView_.AllowClose = true;
                                this.mainWindowView_.Close();
                            }

                        })
                };
            return ret;
        }
    }
}
