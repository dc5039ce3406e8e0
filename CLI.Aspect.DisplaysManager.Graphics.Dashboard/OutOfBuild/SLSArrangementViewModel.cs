/*
 * Backs a WPF page that shows a hosted WinForms surface arranger, an identify-all button, an
 * instruction line and an error message. Each public property pairs with a backing field, and its
 * setter raises a change notification carrying the property's name as a string. Those strings must
 * match the property names, or bound views will not refresh. The internal constructor receives the
 * context, the host and the selection, grid-picking and UI-loaded callbacks, and writes most
 * backing fields directly, so no notification fires for them during construction. The identify
 * action is wrapped once in a RelayCommand and exposed read-only.
 */
using System;
using System.Windows;
using System.Windows.Input;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation.Client.Controls;
using VELVIVEX.CLI.Foundation.Client.Resources;
using VELVIVEX.CLI.Foundation.Core;
using VELVIVEX.CLI.Localization.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    /// <summary>
    /// A SurfaceGrow arrangement view model
    /// used to provide pretty arrangement in the MultiMonitor browser.
    /// </summary>
    public class SLSArrangementViewModel : DBPageViewModel
    {
        /// <summary>
        /// Reachable only through StartArrangeMethod; the constructor leaves it null.
        /// </summary>
        System.Action StartArrangeMethod_;

        /// <summary>
        /// The constructor fills the three handler fields below and the UI-loaded one, and each can
        /// be replaced through its property.
        /// </summary>
        SurfaceSelectionChangedHandler OnSurfaceSelectionChanged_;

        GridPickingFinishedHandler OnFirstGridPickingFinished_;

        GridPickingFinishedHandler OnLastGridPickingFinished_;

        UILoadedHandler OnUILoaded_;
        
        IDisplayManagerCCAAContext DmContext_;
        public IDisplayManagerCCAAContext DmContext
        {
            get
            {
                return DmContext_;
            }
            set
            {
                DmContext_ = value;
                OnPropertyChanged("DmContext");
            }
        }


        /// <summary>
        /// Readonly and created once in the constructor, so the command instance a view binds to
        /// never changes.
        /// </summary>
        readonly ICommand IdentifyAll_Command_;
        public ICommand IdentifyAll_Command
        {
            get
            {
                return IdentifyAll_Command_;
            }
        }

        NoFlickerWindowsFormsHost winformsHost_;

        /// <summary>
        /// Typed as object so a view can bind it as content. The setter casts, so a value that is
        /// not a NoFlickerWindowsFormsHost throws InvalidCastException, while null passes the cast.
        /// </summary>
        public object SurfaceArrangerContent
        {
            get
            {
                return winformsHost_;
            }
            set
            {
                winformsHost_ = (NoFlickerWindowsFormsHost) value;
                OnPropertyChanged("SurfaceArrangerContent");
            }
        }

        public System.Action StartArrangeMethod
        {
            get
            {
                return StartArrangeMethod_;
            }
            set
            {
                StartArrangeMethod_ = value;
                OnPropertyChanged("StartArrangeMethod");
            }
        }

        public SurfaceSelectionChangedHandler OnSurfaceSelectionChanged
        {
            get
            {
                return OnSurfaceSelectionChanged_;
            }
            set
            {
                OnSurfaceSelectionChanged_ = value;
                OnPropertyChanged("OnSurfaceSelectionChanged");
            }
        }

        public GridPickingFinishedHandler OnFirstGridPickingFinished
        {
            get
            {
                return OnFirstGridPickingFinished_;
            }
            set
            {
                OnFirstGridPickingFinished_ = value;
                OnPropertyChanged("OnFirstGridPickingFinished");
            }
        }

        public GridPickingFinishedHandler OnLastGridPickingFinished
        {
            get
            {
                return OnLastGridPickingFinished_;
            }
            set
            {
                OnLastGridPickingFinished_ = value;
                OnPropertyChanged("OnLastGridPickingFinished");
            }
        }

        public UILoadedHandler OnUILoaded
        {
            get
            {
                return OnUILoaded_;
            }
            set
            {
                OnUILoaded_ = value;
                OnPropertyChanged("OnUILoaded");
            }
        }

        /// <summary>
        /// Left at the enum default, Visibility.Visible, until a caller sets it.
        /// </summary>
        Visibility IdentifyAllButtonVisibility_;
        public Visibility IdentifyAllButtonVisibility
        {
            get
            {
                return IdentifyAllButtonVisibility_;
            }
            set
            {
                IdentifyAllButtonVisibility_ = value;
                OnPropertyChanged("IdentifyAllButtonVisibility");
            }
        }

        /// <summary>
        /// Kept separately from DmContext. The constructor fills only DmContext, so this stays null
        /// until it is assigned.
        /// </summary>
        IDisplayManagerCCAAContext IDisplayManagerContext_;
        public IDisplayManagerCCAAContext IDisplayManagerContext
        {
            get
            {
                return IDisplayManagerContext_;
            }
            set
            {
                IDisplayManagerContext_ = value;
                OnPropertyChanged("IDisplayManagerContext");
            }
        }

        /// <summary>
        /// The error area starts hidden and empty; set both ErrorMessage and this visibility to
        /// show a message.
        /// </summary>
        Visibility ErrorMessageVisibility_ = Visibility.Collapsed;
        public Visibility ErrorMessageVisibility
        {
            get { return ErrorMessageVisibility_; }
            set
            {
                ErrorMessageVisibility_ = value;
                OnPropertyChanged("ErrorMessageVisibility");
            }
        }

        string ErrorMessage_ = "";
        public string ErrorMessage
        {
            get { return ErrorMessage_; }
            set
            {
                ErrorMessage_ = value;
                OnPropertyChanged("ErrorMessage");
            }
        }

        /// <summary>
        /// Null until a caller assigns an instruction.
        /// </summary>
        string PageInstruction_;
        public string PageInstruction
        {
            get
            {
                return PageInstruction_;
            }
            set
            {
                PageInstruction_ = value;
                OnPropertyChanged("PageInstruction");
            }
        }

        internal SLSArrangementViewModel(IDisplayManagerCCAAContext dmContext, NoFlickerWindowsFormsHost winformsHost, System.Action<object> identify_action, SurfaceSelectionChangedHandler surfaceSelectionHandler,  GridPickingFinishedHandler firstGridPickingFinishedHandler, GridPickingFinishedHandler lastGridPickingFinishedHandler, UILoadedHandler uiLoadedHandler) : base("SLSArrangementViewModel")
        {
            // Assigned through the property, unlike the other members, so a DmContext change
            // notification is raised during construction.
            DmContext = dmContext;
            OnSurfaceSelectionChanged_ = surfaceSelectionHandler;
            OnFirstGridPickingFinished_ = firstGridPickingFinishedHandler;
            OnLastGridPickingFinished_ = lastGridPickingFinishedHandler;
            OnUILoaded_ = uiLoadedHandler;
            // Wraps identify_action so bound views can run it through the ICommand interface.
            IdentifyAll_Command_ = new RelayCommand(identify_action);
            winformsHost_ = winformsHost;
        }

        /// <summary>
        /// Adds no teardown work of its own.
        /// </summary>
        public override void Destroy()
        {

        }
    }
}
