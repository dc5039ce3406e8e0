/*
 * Relays each preferences menu choice to whatever handlers have subscribed. A menu caller invokes
 * one of the raise methods, and the method wraps its argument (a DBMenuItem in MenuEventArgs, a
 * user type in UserTypeChangedEventArgs, or nothing) and calls every handler on that event with
 * this broker as sender. The constructor places the instance in ServiceLocator under
 * IPreferencesMenuEvents and Destroy removes that entry, so parts that look the broker up must do
 * so between those two calls. Every event except ProfilesLaunched keeps its handlers in a private
 * My-prefixed field that only the compare-exchange loops in its add and remove accessors replace.
 * The broker keeps no other state and acts on no item itself.
 */
using System;
using System.Threading;

namespace VELVIVEX.CLI.Component.Dashboard
{
    /// <summary>
    /// Event broker implementation for preferences menu.
    /// </summary>
    public class PreferencesMenuEventsBroker : IPreferencesMenuEvents
    {
        #region -- Constructor --
        /// <summary>
        /// Registers itself as the single IPreferencesMenuEvents service. A second instance throws
        /// while the first is still registered.
        /// </summary>
        public PreferencesMenuEventsBroker()
        {
            // Registration is the constructor's only step, so the broker can be found through the
            // locator as soon as new returns. If RegisterService throws, the new expression fails
            // and no instance reaches the caller.
            ServiceLocator.Instance.RegisterService<IPreferencesMenuEvents>(this);
        }
        #endregion  // Constructor

        #region -- interface implementation --
        /// <summary>
        /// Unregisters by interface type, so it removes whichever instance is registered, not
        /// necessarily this one. Handlers remain attached.
        /// </summary>
        public void Destroy()
        {
            // No My field is cleared here. Handlers attached before Destroy still run if some code
            // still holds this broker and calls a raise method on it.
            ServiceLocator.Instance.UnregisterService<IPreferencesMenuEvents>();
        }
        #endregion  // interface implementation

        #region Preferences Menu Clicked
        #region -- Events --
        /// <summary>
        /// Handler list for PreferenceMenuClicked, null while nothing is attached. It uses the
        /// non-generic EventHandler because this event carries no data.
        /// </summary>
        private EventHandler MyPreferenceMenuClicked;
        /// <summary>
        /// Subscribers outside the class can only attach and detach through these accessors.
        /// Raising goes through PreferencesMenuClickedHandler, because a custom event cannot be
        /// invoked from outside.
        /// </summary>
        public event EventHandler PreferenceMenuClicked
        {
            // Delegate.Combine appends the new handler at the end, so handlers run in the order
            // they subscribed. The same handler added twice is called twice on each raise.
            add
            {
                EventHandler wasDelegate;
                // This first read is only a starting guess. If it is stale, the CompareExchange
                // below fails and hands back the current list, which costs one extra pass.
                EventHandler assumedDelegate = this.MyPreferenceMenuClicked;

                // Builds a new immutable list and publishes it with CompareExchange. When another
                // thread wins the race, the returned newer list becomes the base for the next
                // attempt.
                do
                {
                    wasDelegate = assumedDelegate;
                    // Combine(null, value) returns value itself, so the first subscriber becomes
                    // the whole list. A null value returns wasDelegate unchanged, so adding null
                    // stores nothing new.
                    EventHandler newDelegate = (EventHandler)Delegate.Combine(wasDelegate, value);

                    // Compares the field with wasDelegate by reference and returns the prior
                    // content. Example: this thread reads [A] and another publishes [A,B] first,
                    // so nothing is stored, [A,B] comes back and the next pass builds [A,B,C].
                    assumedDelegate = Interlocked.CompareExchange<EventHandler>( ref this.MyPreferenceMenuClicked, newDelegate, wasDelegate);
                } while (assumedDelegate != wasDelegate);
            }
            // Unsubscribing uses the same read, build and publish pattern, so a concurrent add and
            // remove cannot undo each other's change.
            remove
            {
                EventHandler wasDelegate;
                EventHandler assumedDelegate = this.MyPreferenceMenuClicked;

                // Mirror of add. Removing the last handler leaves null, and removing an absent
                // handler changes nothing.
                do
                {
                    wasDelegate = assumedDelegate;
                    // Delegate.Remove drops only the last matching occurrence. From [A,B,A],
                    // removing A gives [A,B], so a handler subscribed twice must be removed twice.
                    EventHandler newDelegate = (EventHandler)Delegate.Remove(wasDelegate, value);

                    // On success the field holds the reduced list, or null if the removed handler
                    // was the only one.
                    assumedDelegate = Interlocked.CompareExchange<EventHandler>(ref this.MyPreferenceMenuClicked, newDelegate, wasDelegate);
                } while (assumedDelegate != wasDelegate);
            }
        }
        #endregion  // Events

        #region -- Methods --
        /// <summary>
        /// Notifies only when a handler is attached. There is no payload, so EventArgs.Empty is
        /// passed.
        /// </summary>
        public void PreferencesMenuClickedHandler()
        {
            if (this.MyPreferenceMenuClicked != null) 
            {
                // Handlers run synchronously on the calling thread, one after another. If one
                // throws, the rest are skipped and the exception reaches whoever called this
                // method.
                this.MyPreferenceMenuClicked(this, EventArgs.Empty);
            }
        }
        #endregion  // Methods
        #endregion  // Preferences Menu Clicked

        #region User Type Selected
        #region -- Events --
        /// <summary>
        /// Handler list for UserTypeChanged. Its args type carries the chosen user type, so
        /// handlers read it without casting.
        /// </summary>
        private EventHandler<UserTypeChangedEventArgs> MyUserTypeChanged;

        public event EventHandler<UserTypeChangedEventArgs> UserTypeChanged
        {
            add
            {
                EventHandler<UserTypeChangedEventArgs> wasDelegate;
                // Snapshot that the first Combine builds on. It may already be out of date, which
                // the loop detects by the CompareExchange result.
                EventHandler<UserTypeChangedEventArgs> assumedDelegate = MyUserTypeChanged;

                // Same compare-exchange retry: the loop ends only when the field still held the
                // list this pass was built from.
                do
                {
                    wasDelegate = assumedDelegate;
                    EventHandler<UserTypeChangedEventArgs> newDelegate = (EventHandler<UserTypeChangedEventArgs>)
                                                              Delegate.Combine(wasDelegate, value);

                    // The loop exits only when the returned list is the same one this pass
                    // combined from, meaning the new list really replaced it.
                    assumedDelegate = Interlocked.CompareExchange<EventHandler<UserTypeChangedEventArgs>>(
                                                              ref MyUserTypeChanged, newDelegate, wasDelegate);
                } while (assumedDelegate != wasDelegate);
            }
            remove
            {
                EventHandler<UserTypeChangedEventArgs> wasDelegate;
                EventHandler<UserTypeChangedEventArgs> assumedDelegate = MyUserTypeChanged;

                // Retry loop for removal, so concurrent subscribe and unsubscribe calls cannot
                // overwrite each other.
                do
                {
                    wasDelegate = assumedDelegate;
                    // Remove(null, value) returns null. Unsubscribing from an event with no
                    // handlers therefore stores null over null and leaves on the first pass.
                    EventHandler<UserTypeChangedEventArgs> newDelegate = (EventHandler<UserTypeChangedEventArgs>)
                                                              Delegate.Remove(wasDelegate, value);

                    assumedDelegate = Interlocked.CompareExchange<EventHandler<UserTypeChangedEventArgs>>(
                                                              ref MyUserTypeChanged, newDelegate, wasDelegate);
                } while (assumedDelegate != wasDelegate);
            }
        }
        #endregion  // Events

        #region -- Methods --
        /// <summary>
        /// Wraps the chosen user type in UserTypeChangedEventArgs for every subscriber.
        /// </summary>
        public void ChangeUserType(Shared.UserType type)
        {
            // The ?. operator reads MyUserTypeChanged once, so the null test and the call use the
            // same list. All handlers of one raise share a single args object, so a handler that
            // sets UserType changes what later handlers see. The next raise gets a new object.
            MyUserTypeChanged?.Invoke(this, new UserTypeChangedEventArgs { UserType = type });
        }
        #endregion  // Methods
        #endregion  // User Type Selected

        #region Hotkeys Menu Clicked
        #region -- Events --
        /// <summary>
        /// Handler list for HotkeysLaunched, null until the first add succeeds.
        /// </summary>
        private EventHandler<MenuEventArgs> MyHotkeysLaunched;
        public event EventHandler<MenuEventArgs> HotkeysLaunched
        {
            add
            {
                EventHandler<MenuEventArgs> wasDelegate;
                // Initial snapshot for the add loop below.
                EventHandler<MenuEventArgs> assumedDelegate = MyHotkeysLaunched;

                // Lock-free subscribe. A failed CompareExchange hands back the current list and
                // the combine is redone.
                do
                {
                    wasDelegate = assumedDelegate;
                    EventHandler<MenuEventArgs> newDelegate = (EventHandler<MenuEventArgs>)Delegate.Combine( wasDelegate, value);

                    assumedDelegate = Interlocked.CompareExchange<EventHandler<MenuEventArgs>>(ref MyHotkeysLaunched, newDelegate, wasDelegate);
                } while (assumedDelegate != wasDelegate);
            }
            remove
            {
                EventHandler<MenuEventArgs> wasDelegate;
                // Initial snapshot for the remove loop. If the handler is absent, Remove returns
                // this same list and the exchange succeeds without change.
                EventHandler<MenuEventArgs> assumedDelegate = MyHotkeysLaunched;

                // Lock-free unsubscribe, using the same retry rule as add.
                do
                {
                    wasDelegate = assumedDelegate;
                    EventHandler<MenuEventArgs> newDelegate = (EventHandler<MenuEventArgs>)Delegate.Remove(wasDelegate, value);

                    assumedDelegate = Interlocked.CompareExchange<EventHandler<MenuEventArgs>>(ref MyHotkeysLaunched, newDelegate, wasDelegate);
                } while (assumedDelegate != wasDelegate);
            }
        }
        #endregion  // Events

        #region -- Methods --
        /// <summary>
        /// Forwards the clicked hotkeys item unchanged inside MenuEventArgs.
        /// </summary>
        public void LaunchHotkeys( DBMenuItem menuItem )
        {
            // MenuItemClicked is set to the argument as passed, with no null check here, so a null
            // item reaches handlers as null.
            MyHotkeysLaunched?.Invoke( this, new MenuEventArgs() { MenuItemClicked = menuItem } );
        }
        #endregion
        #endregion  // Hotkeys Menu Clicked

        #region Profiles Menu Clicked
        /// <summary>
        /// A field-like event with no My field of its own. Its add and remove come from the
        /// language, and inside this class the name ProfilesLaunched refers to the stored handler
        /// list.
        /// </summary>
        public event EventHandler<MenuEventArgs> ProfilesLaunched;

        /// <summary>
        /// Forwards the clicked profiles item unchanged inside MenuEventArgs.
        /// </summary>
        public void LaunchProfiles(DBMenuItem menuItem)
        {
            // Invoking the event name calls that stored list, with the same single-read ?. check
            // as the other raise methods.
            ProfilesLaunched?.Invoke(this, new MenuEventArgs() { MenuItemClicked = menuItem });
        }
        #endregion  // Profiles Menu Clicked

        #region Topmost Window Menu Clicked
        #region -- Events --
        /// <summary>
        /// Handler list for TopmostSet, private so that changes pass only through the accessors
        /// below.
        /// </summary>
        private EventHandler<MenuEventArgs> MyTopmostSet;
        public event EventHandler<MenuEventArgs> TopmostSet
        {
            add
            {
                EventHandler<MenuEventArgs> wasDelegate;
                // Snapshot read before the first Combine attempt.
                EventHandler<MenuEventArgs> assumedDelegate = MyTopmostSet;

                // Publishes the combined list only if the field is unchanged since it was read,
                // and retries otherwise.
                do
                {
                    wasDelegate = assumedDelegate;
                    EventHandler<MenuEventArgs> newDelegate = (EventHandler<MenuEventArgs>)
                                                              Delegate.Combine(wasDelegate, value);

                    assumedDelegate = Interlocked.CompareExchange<EventHandler<MenuEventArgs>>(
                                                              ref MyTopmostSet, newDelegate, wasDelegate);
                } while (assumedDelegate != wasDelegate);
            }
            remove
            {
                EventHandler<MenuEventArgs> wasDelegate;
                // Snapshot read before the first Remove attempt.
                EventHandler<MenuEventArgs> assumedDelegate = MyTopmostSet;

                // Removal retry loop. The field returns to null when the last handler leaves.
                do
                {
                    wasDelegate = assumedDelegate;
                    EventHandler<MenuEventArgs> newDelegate = (EventHandler<MenuEventArgs>)
                                                              Delegate.Remove(wasDelegate, value);

                    assumedDelegate = Interlocked.CompareExchange<EventHandler<MenuEventArgs>>(
                                                              ref MyTopmostSet, newDelegate, wasDelegate);
                } while (assumedDelegate != wasDelegate);
            }
        }
        #endregion  // Events

        #region -- Methods --
        /// <summary>
        /// Sends the clicked always-on-top item to the subscribers.
        /// </summary>
        public void SetTopmost( DBMenuItem menuItem )
        {
            // The broker sets no window state itself. Any change follows only from what the
            // handlers do with the item.
            MyTopmostSet?.Invoke( this, new MenuEventArgs() { MenuItemClicked = menuItem } );
        }
        #endregion
        #endregion  // Topmost Window Menu Clicked

        #region Systemtray Menu Clicked
        #region -- Events --
        /// <summary>
        /// Handler list for SystemtrayEnabled, null while empty.
        /// </summary>
        private EventHandler<MenuEventArgs> MySystemtrayEnabled;
        public event EventHandler<MenuEventArgs> SystemtrayEnabled
        {
            add
            {
                EventHandler<MenuEventArgs> wasDelegate;
                // Starting snapshot for the subscribe loop.
                EventHandler<MenuEventArgs> assumedDelegate = MySystemtrayEnabled;

                // Compare-exchange retry keeps concurrent subscriptions from dropping one another.
                do
                {
                    wasDelegate = assumedDelegate;
                    EventHandler<MenuEventArgs> newDelegate = (EventHandler<MenuEventArgs>)
                                                              Delegate.Combine(wasDelegate, value);

                    assumedDelegate = Interlocked.CompareExchange<EventHandler<MenuEventArgs>>(
                                                              ref MySystemtrayEnabled, newDelegate, wasDelegate);
                } while (assumedDelegate != wasDelegate);
            }
            remove
            {
                EventHandler<MenuEventArgs> wasDelegate;
                // Starting snapshot for the unsubscribe loop.
                EventHandler<MenuEventArgs> assumedDelegate = MySystemtrayEnabled;

                // Same retry for removal. An absent handler leaves the list unchanged.
                do
                {
                    wasDelegate = assumedDelegate;
                    EventHandler<MenuEventArgs> newDelegate = (EventHandler<MenuEventArgs>)
                                                              Delegate.Remove(wasDelegate, value);

                    assumedDelegate = Interlocked.CompareExchange<EventHandler<MenuEventArgs>>(
                                                              ref MySystemtrayEnabled, newDelegate, wasDelegate);
                } while (assumedDelegate != wasDelegate);
            }
        }
        #endregion  // Events

        #region -- Methods --
        /// <summary>
        /// Sends the clicked tray item to the subscribers.
        /// </summary>
        public void EnableSystemtray(DBMenuItem menuItem)
        {
            // The sender is this broker for every event here. Many events share MenuEventArgs, so
            // a handler can tell the choices apart only by the event it is attached to, not by the
            // args type.
            MySystemtrayEnabled?.Invoke(this, new MenuEventArgs() { MenuItemClicked = menuItem });
        }
        #endregion  // Methods
        #endregion  // Systemtray Menu Clicked

        #region Language Clicked
        #region -- Events --
        /// <summary>
        /// Handler list for LanguageChanged.
        /// </summary>
        private EventHandler<MenuEventArgs> MyLanguageChanged;
        public event EventHandler<MenuEventArgs> LanguageChanged
        {
            add
            {
                EventHandler<MenuEventArgs> wasDelegate;
                // Starting snapshot. A lost race replaces it with the value CompareExchange
                // returns.
                EventHandler<MenuEventArgs> assumedDelegate = MyLanguageChanged;

                // Lock-free add. A lost race reloads the current list and combines again.
                do
                {
                    wasDelegate = assumedDelegate;
                    EventHandler<MenuEventArgs> newDelegate = (EventHandler<MenuEventArgs>)Delegate.Combine( wasDelegate, value);

                    assumedDelegate = Interlocked.CompareExchange<EventHandler<MenuEventArgs>>(ref MyLanguageChanged, newDelegate, wasDelegate);
                } while (assumedDelegate != wasDelegate);
            }
            remove
            {
                EventHandler<MenuEventArgs> wasDelegate;
                // Starting snapshot for removal, handled the same way as in add.
                EventHandler<MenuEventArgs> assumedDelegate = MyLanguageChanged;

                // Lock-free remove, using the same loop.
                do
                {
                    wasDelegate = assumedDelegate;
                    EventHandler<MenuEventArgs> newDelegate = (EventHandler<MenuEventArgs>)Delegate.Remove(wasDelegate, value);

                    assumedDelegate = Interlocked.CompareExchange<EventHandler<MenuEventArgs>>(ref MyLanguageChanged, newDelegate, wasDelegate);
                } while (assumedDelegate != wasDelegate);
            }
        }
        #endregion  // Events

        #region -- Methods --
        /// <summary>
        /// Passes the clicked language item. Its Tag or Header is what subscribers receive,
        /// untouched.
        /// </summary>
        public void ChangeLanguage( DBMenuItem menuItem)
        {
            // With no handlers attached, ?. skips the whole call, so the MenuEventArgs object is
            // never created.
            MyLanguageChanged?.Invoke( this, new MenuEventArgs() { MenuItemClicked = menuItem } );
        }
        #endregion
        #endregion  // Language Clicked

        #region Restore Factory Menu Clicked
        #region -- Events --
        /// <summary>
        /// Handler list for FactoryRestored, null while nothing is attached.
        /// </summary>
        private EventHandler<MenuEventArgs> MyFactoryRestored;
        public event EventHandler<MenuEventArgs> FactoryRestored
        {
            add
            {
                EventHandler<MenuEventArgs> wasDelegate;
                // Snapshot that the first combined list is built from.
                EventHandler<MenuEventArgs> assumedDelegate = MyFactoryRestored;

                // Retries until the new list replaces exactly the list it was built from.
                do
                {
                    wasDelegate = assumedDelegate;
                    EventHandler<MenuEventArgs> newDelegate = (EventHandler<MenuEventArgs>)
                                                              Delegate.Combine(wasDelegate, value);

                    assumedDelegate = Interlocked.CompareExchange<EventHandler<MenuEventArgs>>(
                                                              ref MyFactoryRestored, newDelegate, wasDelegate);
                } while (assumedDelegate != wasDelegate);
            }
            remove
            {
                EventHandler<MenuEventArgs> wasDelegate;
                // Snapshot that the first reduced list is built from.
                EventHandler<MenuEventArgs> assumedDelegate = MyFactoryRestored;

                // Removal counterpart. The last handler removed leaves null.
                do
                {
                    wasDelegate = assumedDelegate;
                    EventHandler<MenuEventArgs> newDelegate = (EventHandler<MenuEventArgs>)
                                                              Delegate.Remove(wasDelegate, value);

                    assumedDelegate = Interlocked.CompareExchange<EventHandler<MenuEventArgs>>(
                                                              ref MyFactoryRestored, newDelegate, wasDelegate);
                } while (assumedDelegate != wasDelegate);
            }
        }
        #endregion  // Events

        #region -- Methods --
        /// <summary>
        /// Forwards the factory reset item to the subscribers. This broker does not reset anything
        /// itself.
        /// </summary>
        public void RestoreFactory(DBMenuItem menuItem)
        {
            // Handlers run in subscription order. A handler that relies on another having reacted
            // first gets that order only if it subscribed later.
            MyFactoryRestored?.Invoke(this, new MenuEventArgs() { MenuItemClicked = menuItem });
        }
        #endregion
        #endregion  // Restore Factory Menu Clicked

        #region Problem Report Wizard Clicked
        #region -- Events --
        /// <summary>
        /// Handler list for PRWLaunched.
        /// </summary>
        private EventHandler<MenuEventArgs> MyPRWLaunched;
        public event EventHandler<MenuEventArgs> PRWLaunched
        {
            add
            {
                EventHandler<MenuEventArgs> wasDelegate;
                EventHandler<MenuEventArgs> assumedDelegate = MyPRWLaunched;

                // Builds from the snapshot, publishes with CompareExchange, and repeats with the
                // returned list until the snapshot was still current when exchanged.
                do
                {
                    wasDelegate = assumedDelegate;
                    EventHandler<MenuEventArgs> newDelegate = (EventHandler<MenuEventArgs>)
                                                              Delegate.Combine(wasDelegate, value);

                    assumedDelegate = Interlocked.CompareExchange<EventHandler<MenuEventArgs>>(
                                                              ref MyPRWLaunched, newDelegate, wasDelegate);
                } while (assumedDelegate != wasDelegate);
            }
            remove
            {
                EventHandler<MenuEventArgs> wasDelegate;
                EventHandler<MenuEventArgs> assumedDelegate = MyPRWLaunched;

                // The removal loop has the same structure. A handler that is not attached leaves
                // the list as it was.
                do
                {
                    wasDelegate = assumedDelegate;
                    EventHandler<MenuEventArgs> newDelegate = (EventHandler<MenuEventArgs>)
                                                              Delegate.Remove(wasDelegate, value);

                    assumedDelegate = Interlocked.CompareExchange<EventHandler<MenuEventArgs>>(
                                                              ref MyPRWLaunched, newDelegate, wasDelegate);
                } while (assumedDelegate != wasDelegate);
            }
        }
        #endregion  // Events

        #region -- Methods --
        /// <summary>
        /// Forwards the problem report wizard item, whose Tag is the wizard's path.
        /// </summary>
        public void LaunchPRW(DBMenuItem menuItem)
        {
            // Returns only after every handler has returned, so long work inside a handler delays
            // the caller.
            MyPRWLaunched?.Invoke(this, new MenuEventArgs() { MenuItemClicked = menuItem });
        }
        #endregion
        #endregion  // Problem Report Wizard Clicked

        #region Color Themes Clicked
        #region -- Events --
        /// <summary>
        /// Handler list for ColorThemesToggled.
        /// </summary>
        private EventHandler<MenuEventArgs> MyColorThemesToggled;
        public event EventHandler<MenuEventArgs> ColorThemesToggled
        {
            add
            {
                EventHandler<MenuEventArgs> wasDelegate;
                // Snapshot for the first add attempt.
                EventHandler<MenuEventArgs> assumedDelegate = MyColorThemesToggled;

                // Compare-exchange retry, as for the other events in this class.
                do
                {
                    wasDelegate = assumedDelegate;
                    EventHandler<MenuEventArgs> newDelegate = (EventHandler<MenuEventArgs>)
                                                              Delegate.Combine(wasDelegate, value);

                    assumedDelegate = Interlocked.CompareExchange<EventHandler<MenuEventArgs>>(
                                                              ref MyColorThemesToggled, newDelegate, wasDelegate);
                } while (assumedDelegate != wasDelegate);
            }
            remove
            {
                EventHandler<MenuEventArgs> wasDelegate;
                // Snapshot for the first remove attempt.
                EventHandler<MenuEventArgs> assumedDelegate = MyColorThemesToggled;

                // Removal retry loop.
                do
                {
                    wasDelegate = assumedDelegate;
                    EventHandler<MenuEventArgs> newDelegate = (EventHandler<MenuEventArgs>)
                                                              Delegate.Remove(wasDelegate, value);

                    assumedDelegate = Interlocked.CompareExchange<EventHandler<MenuEventArgs>>(
                                                              ref MyColorThemesToggled, newDelegate, wasDelegate);
                } while (assumedDelegate != wasDelegate);
            }
        }
        #endregion  // Events

        #region -- Methods --
        /// <summary>
        /// Sends the clicked colour themes item.
        /// </summary>
        public void ToggleColorThemes(DBMenuItem menuItem)
        {
            // No record of earlier toggles is kept. Each call raises with the item given, so two
            // calls reach every handler twice.
            MyColorThemesToggled?.Invoke(this, new MenuEventArgs() { MenuItemClicked = menuItem });
        }
        #endregion
        #endregion  // Color Themes Clicked

        #region Windows Scheme Clicked
        #region -- Events --
        /// <summary>
        /// Handler list for WindowsSchemeFollowed.
        /// </summary>
        private EventHandler<MenuEventArgs> MyWindowsSchemeFollowed;
        public event EventHandler<MenuEventArgs> WindowsSchemeFollowed
        {
            add
            {
                EventHandler<MenuEventArgs> wasDelegate;
                // Snapshot that the add loop starts from.
                EventHandler<MenuEventArgs> assumedDelegate = MyWindowsSchemeFollowed;

                // Lock-free subscribe with retry on a concurrent change.
                do
                {
                    wasDelegate = assumedDelegate;
                    EventHandler<MenuEventArgs> newDelegate = (EventHandler<MenuEventArgs>)
                                                              Delegate.Combine(wasDelegate, value);

                    assumedDelegate = Interlocked.CompareExchange<EventHandler<MenuEventArgs>>(
                                                              ref MyWindowsSchemeFollowed, newDelegate, wasDelegate);
                } while (assumedDelegate != wasDelegate);
            }
            remove
            {
                EventHandler<MenuEventArgs> wasDelegate;
                // Snapshot that the remove loop starts from.
                EventHandler<MenuEventArgs> assumedDelegate = MyWindowsSchemeFollowed;

                // Lock-free unsubscribe with the same retry rule.
                do
                {
                    wasDelegate = assumedDelegate;
                    EventHandler<MenuEventArgs> newDelegate = (EventHandler<MenuEventArgs>)
                                                              Delegate.Remove(wasDelegate, value);

                    assumedDelegate = Interlocked.CompareExchange<EventHandler<MenuEventArgs>>(
                                                              ref MyWindowsSchemeFollowed, newDelegate, wasDelegate);
                } while (assumedDelegate != wasDelegate);
            }
        }
        #endregion  // Events

        #region -- Methods --
        /// <summary>
        /// Sends the clicked item that selects following the Windows scheme.
        /// </summary>
        public void FollowWindowsScheme(DBMenuItem menuItem)
        {
            // Raised independently of ToggleColorThemes. Nothing here links the two, so handlers
            // that care about both must subscribe to both.
            MyWindowsSchemeFollowed?.Invoke(this, new MenuEventArgs() { MenuItemClicked = menuItem });
        }
        #endregion
        #endregion  // Windows Scheme Clicked

        #region CCC About Clicked
        #region -- Events --
        /// <summary>
        /// Handler list for CCCAboutLaunched.
        /// </summary>
        private EventHandler<MenuEventArgs> MyCCCAboutLaunched;
        public event EventHandler<MenuEventArgs> CCCAboutLaunched
        {
            add
            {
                EventHandler<MenuEventArgs> wasDelegate;
                // Initial read for the add loop.
                EventHandler<MenuEventArgs> assumedDelegate = MyCCCAboutLaunched;

                // Publishes only if the field is unchanged, and otherwise retries with the newer
                // list.
                do
                {
                    wasDelegate = assumedDelegate;
                    EventHandler<MenuEventArgs> newDelegate = (EventHandler<MenuEventArgs>)
                                                              Delegate.Combine(wasDelegate, value);

                    assumedDelegate = Interlocked.CompareExchange<EventHandler<MenuEventArgs>>(
                                                              ref MyCCCAboutLaunched, newDelegate, wasDelegate);
                } while (assumedDelegate != wasDelegate);
            }
            remove
            {
                EventHandler<MenuEventArgs> wasDelegate;
                // Initial read for the remove loop.
                EventHandler<MenuEventArgs> assumedDelegate = MyCCCAboutLaunched;

                // Removal retry. An absent handler is a no-op.
                do
                {
                    wasDelegate = assumedDelegate;
                    EventHandler<MenuEventArgs> newDelegate = (EventHandler<MenuEventArgs>)
                                                              Delegate.Remove(wasDelegate, value);

                    assumedDelegate = Interlocked.CompareExchange<EventHandler<MenuEventArgs>>(
                                                              ref MyCCCAboutLaunched, newDelegate, wasDelegate);
                } while (assumedDelegate != wasDelegate);
            }
        }
        #endregion  // Events

        #region -- Methods --
        /// <summary>
        /// Forwards the about item to the subscribers.
        /// </summary>
        public void LaunchCCCAbout(DBMenuItem menuItem)
        {
            // The item goes to handlers unchanged, with this broker as sender.
            MyCCCAboutLaunched?.Invoke(this, new MenuEventArgs() { MenuItemClicked = menuItem });
        }
        #endregion
        #endregion  // CCC About Clicked

        #region Product URL Opened
        #region -- Events --
        /// <summary>
        /// Handler list for ProductURLOpened, null while empty.
        /// </summary>
        private EventHandler<MenuEventArgs> MyProductURLOpened;
        public event EventHandler<MenuEventArgs> ProductURLOpened
        {
            add
            {
                EventHandler<MenuEventArgs> wasDelegate;
                // Initial read. A concurrent change is caught by the CompareExchange result.
                EventHandler<MenuEventArgs> assumedDelegate = MyProductURLOpened;

                // Same compare-exchange add loop.
                do
                {
                    wasDelegate = assumedDelegate;
                    EventHandler<MenuEventArgs> newDelegate = (EventHandler<MenuEventArgs>)
                                                              Delegate.Combine(wasDelegate, value);

                    assumedDelegate = Interlocked.CompareExchange<EventHandler<MenuEventArgs>>(
                                                              ref MyProductURLOpened, newDelegate, wasDelegate);
                } while (assumedDelegate != wasDelegate);
            }
            remove
            {
                EventHandler<MenuEventArgs> wasDelegate;
                // Initial read for removal. Removing the last handler stores null.
                EventHandler<MenuEventArgs> assumedDelegate = MyProductURLOpened;

                // Same compare-exchange remove loop.
                do
                {
                    wasDelegate = assumedDelegate;
                    EventHandler<MenuEventArgs> newDelegate = (EventHandler<MenuEventArgs>)
                                                              Delegate.Remove(wasDelegate, value);

                    assumedDelegate = Interlocked.CompareExchange<EventHandler<MenuEventArgs>>(
                                                              ref MyProductURLOpened, newDelegate, wasDelegate);
                } while (assumedDelegate != wasDelegate);
            }
        }
        #endregion  // Events

        #region -- Methods --
        /// <summary>
        /// Forwards the product link item. Opening the link is left to the subscribers.
        /// </summary>
        public void OpenProductURL(DBMenuItem menuItem)
        {
            // No link is opened here. With no handlers attached the call does nothing, since ?.
            // skips it.
            MyProductURLOpened?.Invoke(this, new MenuEventArgs() { MenuItemClicked = menuItem });
        }
        #endregion
        #endregion  // Product URL Opened
    }

    /// <summary>
    /// Payload for UserTypeChanged carrying the newly chosen user type.
    /// </summary>
    public class UserTypeChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Settable so the raise method can fill it through an object initializer. Every handler of
        /// one raise receives this same instance.
        /// </summary>
        public Shared.UserType UserType { get; set; }
    }
}
