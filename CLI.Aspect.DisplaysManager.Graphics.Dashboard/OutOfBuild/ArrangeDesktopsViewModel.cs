/*
 * Holds the state that a desktop-arrangement page binds to: a display-manager context, three
 * caller-supplied handlers for surface moves and for the start and end of keyboard repositioning,
 * a command built from an identify action, an instruction message and a refresh action. The
 * constructor supplies all of these except the message and the refresh action, which start empty
 * and null. Each settable property raises a change notification, so a bound view sees values that
 * are replaced later.
 */
using System;
using System.Windows;
using System.Windows.Input;

using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Localization;
using VELVIVEX.CLI.Localization.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard {
  public class ArrangeDesktopsViewModel : DBPageViewModel {
      #region Fields
      private EventHandler<SurfaceMovedEventArgs> SurfaceMovedHandler_;
      private EventHandler RepositionWithKeyboardStartHandler_;
      private EventHandler RepositionWithKeyboardEndHandler_;
      private IDisplayManagerCCAAContext DmContext_;
      /// <summary>
      /// Starts as an empty string, so the getter returns empty text rather than null until a
      /// message is assigned.
      /// </summary>
      private string InstructionMessage_ = "";
      private readonly ICommand IdentifyAll_Command_;
      /// <summary>
      /// The constructor never sets this, so it stays null until RefreshArrangerMethod is assigned,
      /// and invoking it before then throws.
      /// </summary>
      private Action RefreshArrangerMethod_;
      #endregion //Fields

      #region Constructor
      internal ArrangeDesktopsViewModel(IDisplayManagerCCAAContext DmContext,
                                        EventHandler<SurfaceMovedEventArgs> SurfaceMovedHandler,
                                        EventHandler RepositionWithKeyboardStartHandler,
                                        EventHandler RepositionWithKeyboardEndHandler,
                                        Action<Object> Identify_Action)
        :base(nameof(DisableDesktopViewModel)) {
          DmContext_ = DmContext;
          // The identify action is wrapped once here, and the command has no setter, so a
          // different identify action needs a new view model.
          IdentifyAll_Command_ = new RelayCommand(Identify_Action);

          // The handlers are only stored, not subscribed to anything here; whatever binds the
          // matching properties decides where they get attached.
          SurfaceMovedHandler_ = SurfaceMovedHandler;
          RepositionWithKeyboardStartHandler_ = RepositionWithKeyboardStartHandler;
          RepositionWithKeyboardEndHandler_ = RepositionWithKeyboardEndHandler;
      }
      #endregion //Constructor

      #region Methods
      public override void Destroy() {
        }
      #endregion Methods

      #region Properties
      public EventHandler RepositionWithKeyboardEndHandler {
        get {
          return RepositionWithKeyboardEndHandler_;
        }

        set {
          RepositionWithKeyboardEndHandler_ = value;
          OnPropertyChanged(nameof(RepositionWithKeyboardEndHandler));
        }
      }

      public EventHandler RepositionWithKeyboardStartHandler {
        get {
          return RepositionWithKeyboardStartHandler_;
        }

        set {
          RepositionWithKeyboardStartHandler_ = value;
          OnPropertyChanged(nameof(RepositionWithKeyboardStartHandler));
        }
      }

      public EventHandler<SurfaceMovedEventArgs> SurfaceMovedHandler {
        get {
          return SurfaceMovedHandler_;
        }

        set {
          SurfaceMovedHandler_ = value;
          OnPropertyChanged(nameof(SurfaceMovedHandler));
        }
      }

      /// <summary>
      /// Replacing the context notifies bindings but leaves the stored handlers and command as the
      /// constructor built them.
      /// </summary>
      public IDisplayManagerCCAAContext DmContext {
        get {
          return DmContext_;
        }

        set {
          DmContext_ = value;
          OnPropertyChanged(nameof(DmContext));
        }
      }

      public string InstructionMessage {
        get {
          return InstructionMessage_;
        }

        set {
          InstructionMessage_ = value;
          OnPropertyChanged(nameof(InstructionMessage));
        }
      }

      public ICommand IdentifyAll_Command {
        get {
          return IdentifyAll_Command_;
        }
      }

      public Action RefreshArrangerMethod {
        get {
          return RefreshArrangerMethod_;
        }

        set {
          RefreshArrangerMethod_ = value;
          OnPropertyChanged(nameof(RefreshArrangerMethod));
        }
      }
      #endregion
   }
}
