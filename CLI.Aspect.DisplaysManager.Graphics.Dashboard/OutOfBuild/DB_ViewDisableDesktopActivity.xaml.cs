/*
 * Hosts a WinForms SurfacesArranger inside a WPF control so the user can pick non-primary desktop
 * surfaces, and keeps that choice in step with bound properties and a view model. Setting
 * DmContext tears down event handlers, builds a fresh arranger from the new context and attaches
 * handlers again. Loaded and every context value change refresh the arranger, clear the selection,
 * and set the select-all and clear-all buttons and the description text. When the cached
 * MGPUSLSSupported_ flag is true, arranger selection changes are mirrored into the list of the
 * DisableDesktopViewModel taken from DataContext at load. This control never adds a primary
 * surface to that list; selecting the primary shows an info tooltip instead.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Control = System.Windows.Forms.Control;
using ToolTip = System.Windows.Forms.ToolTip;
using ToolTipIcon = System.Windows.Forms.ToolTipIcon;

using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Caste.Graphics.Shared.CWddeEnums;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    /// <summary>
    /// Interaction logic for DB_ViewDisableDesktopActivity.xaml
    /// </summary>
    public partial class DB_ViewDisableDesktopActivity : UserControl
    {
        #region Dependency properties

        #region SelectedSurface

        /// <summary>
        /// A new value is pushed into the arranger by OnSelectedSurfaceChangedStatic, so setting
        /// this property from code also moves the arranger's selection.
        /// </summary>
        public static readonly DependencyProperty SelectedSurfaceProperty = DependencyProperty.Register("SelectedSurface", typeof(Surface),
                                                                        typeof(DB_ViewDisableDesktopActivity),
                                                                        new PropertyMetadata(OnSelectedSurfaceChangedStatic));
        #endregion SelectedSurface

        #region ListOfSelectedSurfaces
        /// <summary>
        /// Only a null new value has an effect: OnListOfSelectedSurfacesChangedStatic then
        /// deselects every non-primary surface in the arranger. A non-null list is not applied to
        /// the arranger.
        /// </summary>
        public static readonly DependencyProperty ListOfSelectedSurfacesProperty = DependencyProperty.Register("ListOfSelectedSurfaces", typeof(List<Surface>),
                                                                        typeof(DB_ViewDisableDesktopActivity),
                                                                        new PropertyMetadata(OnListOfSelectedSurfacesChangedStatic));
        #endregion ListOfSelectedSurfaces

        #region SurfaceSelectionChanged

        /// <summary>
        /// Handler that Arranger__OnSurfaceSelectionChanged calls at the end of each selection
        /// change, passing on the arranger's sender and arguments.
        /// </summary>
        public static readonly DependencyProperty SurfaceSelectionChangedHandlerProperty = DependencyProperty.Register("SurfaceSelectionChangedHandler", typeof(EventHandler<SurfaceSelectionChangedEventArgs>),
                                                                        typeof(DB_ViewDisableDesktopActivity), new PropertyMetadata(null));

        #endregion SurfaceSelectionChanged

        #region DmContext

        public static readonly DependencyProperty DmContextProperty = DependencyProperty.Register("DmContext",
                                                                        typeof(IDisplayManagerCCAAContext),
                                                                        typeof(DB_ViewDisableDesktopActivity),
                                                                        new PropertyMetadata(OnDmContextChangedStatic));
        #endregion DmContext

        #endregion Dependency properties

        public Surface SelectedSurface
        {
            get { return (Surface)GetValue(SelectedSurfaceProperty); }
            set { SetValue(SelectedSurfaceProperty, value); }
        }
        private static void OnSelectedSurfaceChangedStatic(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DB_ViewDisableDesktopActivity userControl = d as DB_ViewDisableDesktopActivity;
            Surface surface = e.NewValue as Surface;
            // The inequality check stops a surface that the arranger itself reported from being
            // written back into it.
            if (userControl != null && userControl.Arranger_ != null && userControl.Arranger_.SelectedSurface != surface)
            {
                userControl.Arranger_.SelectedSurface = surface;
            }
        }

        public List<Surface> ListOfSelectedSurfaces
        {
            get { return (List<Surface>)GetValue(ListOfSelectedSurfacesProperty); }
            set { SetValue(ListOfSelectedSurfacesProperty, value); }
        }
        private static void OnListOfSelectedSurfacesChangedStatic(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DB_ViewDisableDesktopActivity userControl = d as DB_ViewDisableDesktopActivity;
            List<Surface> list = e.NewValue as List<Surface>;
            if (userControl != null && userControl.Arranger_ != null && list == null)
            {
                // The foreach casts each arranger child to Surface.
                foreach (Surface surface in userControl.Arranger_.Controls)
                {
                    if (!surface.Primary)
                    {
                        surface.Selected = false;
                    }
                }
            }
        }

        public EventHandler<SurfaceSelectionChangedEventArgs> SurfaceSelectionChangedHandler
        {
            get { return (EventHandler<SurfaceSelectionChangedEventArgs>)GetValue(SurfaceSelectionChangedHandlerProperty); }
            set { SetValue(SurfaceSelectionChangedHandlerProperty, value); }
        }

        public IDisplayManagerCCAAContext DmContext
        {
            get { return (IDisplayManagerCCAAContext)GetValue(DmContextProperty); }
            set { SetValue(DmContextProperty, value); }
        }
        private static void OnDmContextChangedStatic(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DB_ViewDisableDesktopActivity userControl = d as DB_ViewDisableDesktopActivity;
            if (userControl != null)
            {
                // Handlers are detached before the field is replaced, because UnsubscribeEvents
                // reads the fields and would otherwise leave handlers on the old context and old
                // arranger.
                userControl.UnsubscribeEvents();
                // The field must be set before CreateWinformsControls, which passes this field,
                // not the DmContext property, to the new arranger.
                userControl.IDisplayManagerCCAAContext_ = e.NewValue as IDisplayManagerCCAAContext;
                userControl.CreateWinformsControls();
                userControl.SubscribeEvents();
            }
        }

        public DB_ViewDisableDesktopActivity()
        {
            InitializeComponent();
            // At construction the context field is still null, so this first arranger has no
            // context; a later DmContext value replaces it.
            CreateWinformsControls();
        }

        private SurfacesArranger Arranger_;
        private ToolTip ErrorTooltip_;
        private IDisplayManagerCCAAContext IDisplayManagerCCAAContext_;
        /// <summary>
        /// Creates a new arranger on each call and makes it the hosted content, so the previous
        /// arranger and its host are dropped. MGPUSLS support is asked of the context only once per
        /// control, the first time DmContext is non-null. Later calls reuse the cached flag even if
        /// the context changes.
        /// </summary>
        private void CreateWinformsControls()
        {
            StringHolder1 stringHolder = new StringHolder1();
            // If this runs while DmContext is null, the flag stays false and the question is asked
            // on a later call that has a context.
            if (DmContext != null && !IsMGPUSLSSupported_Initialized_)
            {
                MGPUSLSSupported_ = DmContext.IsMGPUSLSSupported();
                IsMGPUSLSSupported_Initialized_ = true;
            }
            Arranger_ = new SurfacesArranger(IDisplayManagerCCAAContext_, new DMUIContext(), stringHolder);
            Arranger_.SurfaceRepositioningAllowed = false;
            Arranger_.UseCurrentValue = true;
            Arranger_.BackColor = System.Drawing.Color.Transparent;
            Arranger_.HorizontalMargins = 0;
            Arranger_.VerticalMargins = 0;
            Arranger_.DisplayHoveredStyle = true;
            Arranger_.DisplayFocusStyle = true;
            Arranger_.SurfaceSelectedStyle = Surface.SelectedVisualStyles.SELECTED_ALL;
            Arranger_.MoveSelectionWithFocus = false;
            Arranger_.SupportResizing = true;
            // Toggle selection and multiple selection are both on only when the cached flag is
            // true; otherwise the arranger keeps one selected surface.
            Arranger_.ToggleStyleSelection = (MGPUSLSSupported_) ? true : false;
            Arranger_.MultipleSurfaceSelection = (MGPUSLSSupported_) ? true : false;
            // Info tooltip used for the message that the primary desktop cannot be chosen.
            ErrorTooltip_ = new ToolTip();
            ErrorTooltip_.ToolTipIcon = ToolTipIcon.Info;
            ErrorTooltip_.ToolTipTitle = Localization.Foundation.Private.DisplaysManager.CannotSelectDesktopTooltipTitle;
            // The arranger sits in an auto-scrolling panel inside a WindowsFormsHost, which
            // becomes the content of the XAML wrapper.
            var panel = new DoubleBufferedPanel();
            panel.AutoScroll = true;
            panel.AutoSize = false;
            panel.Controls.Add(Arranger_);
            var host = new VELVIVEX.CLI.Foundation.Client.Controls.NoFlickerWindowsFormsHost();
            host.Child = panel;
            WinformsHostWrapper.WindowsFormsHostContent = host;
        }

        private void SubscribeEvents()
        {
            // The flag makes repeated calls attach each handler once, for example a DmContext
            // change followed by Loaded. It is set even when the context is null; a later context
            // is attached through OnDmContextChangedStatic, which unsubscribes first.
            if (!EventsSubscribed_)
            {
                if (IDisplayManagerCCAAContext_ != null)
                {
                    IDisplayManagerCCAAContext_.OnGraphicsCasteValueChanges += IDisplayManagerCCAAContext__OnGraphicsCasteValueChanges;
                }
                if (Arranger_ != null)
                {
                    Arranger_.OnSurfaceSelectionChanged += Arranger__OnSurfaceSelectionChanged;
                }
                EventsSubscribed_ = true;
            }
        }

        private void UnsubscribeEvents()
        {
            // Clears the flag so the next SubscribeEvents call attaches the handlers again.
            if (EventsSubscribed_)
            {
                if (IDisplayManagerCCAAContext_ != null)
                {
                    IDisplayManagerCCAAContext_.OnGraphicsCasteValueChanges -= IDisplayManagerCCAAContext__OnGraphicsCasteValueChanges;
                }
                if (Arranger_ != null)
                {
                    Arranger_.OnSurfaceSelectionChanged -= Arranger__OnSurfaceSelectionChanged;
                }
                EventsSubscribed_ = false;
            }
        }

        private void RefreshArranger()
        {
            try
            {
                // The refresh runs on the arranger's own thread: it is posted with BeginInvoke
                // when called from another thread and run at once otherwise. Repositioning is
                // switched off again after each refresh, as at creation.
                System.Windows.Forms.MethodInvoker refresh = () =>
                {
                    Arranger_.RefreshContent();
                    Arranger_.SurfaceRepositioningAllowed = false;
                };
                if (Arranger_.InvokeRequired)
                {
                    Arranger_.BeginInvoke(refresh);
                }
                else
                {
                    refresh();
                }
                // Tooltips are rebuilt from scratch so that only the surfaces that are primary now
                // carry the message. Any exception in this method is swallowed.
                ErrorTooltip_.RemoveAll();
                foreach (Control control in Arranger_.Controls)
                {
                    if (((Surface)control).Primary)
                    {
                        ErrorTooltip_.SetToolTip(control, Localization.Foundation.Private.DisplaysManager.DisableDesktopErrorCurrentPrimary);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// A context value change runs the same setup as Loaded, except that the view model is not
        /// fetched again.
        /// </summary>
        private void IDisplayManagerCCAAContext__OnGraphicsCasteValueChanges(object sender, EventArgs e)
        {
            RefreshArranger();
            // Setting null goes through the property callback, which also clears the arranger's
            // selection.
            SelectedSurface = null;
            DisableDesktopsAspect_DescriptionText.Text = string.Empty;

            if (MGPUSLSSupported_)
            {
                if (Arranger_ != null)
                {
                    // The buttons appear only for more than two surfaces. With 3 surfaces, Count
                    // is 3 > 2, so both buttons show with the several-desktops text; with 2, both
                    // collapse and the one-desktop text is used.
                    if (Arranger_.Controls.Count > 2)
                    {
                        SelectAllButton.Visibility = Visibility.Visible;
                        ClearAllButton.Visibility = Visibility.Visible;
                        DisableDesktopsAspect_DescriptionText.Text = Localization.Foundation.Private.DisplaysManager.DisableSelectMoreThanOneDesktop;
                    }
                    else
                    {
                        SelectAllButton.Visibility = Visibility.Collapsed;
                        ClearAllButton.Visibility = Visibility.Collapsed;
                        DisableDesktopsAspect_DescriptionText.Text = Localization.Foundation.Private.DisplaysManager.DisableSelectOnlyOneDesktop;
                    }
                }
            }
            else
            {
                DisableDesktopsAspect_DescriptionText.Text = Localization.Foundation.Private.DisplaysManager.DisableDesktopSelectDesktop;
            }
        }

        private void Arranger__OnSurfaceSelectionChanged(object sender, SurfaceSelectionChangedEventArgs e)
        {
           
            // The tooltip appears at the selected primary surface for 5000 ms, but the selection
            // itself is still passed on below.
            if (e.NewSelection != null && e.NewSelection.Primary)
            {
                ErrorTooltip_.Show(Localization.Foundation.Private.DisplaysManager.DisableDesktopErrorCurrentPrimary, e.NewSelection, 5000);
            }
            if (SelectedSurface != e.NewSelection)
            {
                SelectedSurface = e.NewSelection;
            }
            // The view model list is updated only with multi-selection support, a view model
            // captured at load and a non-null selection. For example, clicking a non-primary
            // surface that turns Selected adds it once, since Contains blocks duplicates; clicking
            // it again so Selected is false removes it.
            if (MGPUSLSSupported_ && DisableDesktopVM != null && SelectedSurface != null)
            {

                if(DisableDesktopVM.ListOfSelectedSurfaces ==  null)
                {
                    // The list is created on first use when the view model has none.
                    DisableDesktopVM.ListOfSelectedSurfaces = new List<Surface>();
                }
                if(!DisableDesktopVM.ListOfSelectedSurfaces.Contains(SelectedSurface) && !SelectedSurface.Primary && SelectedSurface.Selected)
                {
                    DisableDesktopVM.ListOfSelectedSurfaces.Add(SelectedSurface);
                }

                else if (!SelectedSurface.Selected && DisableDesktopVM.ListOfSelectedSurfaces.Contains(SelectedSurface) && !SelectedSurface.Primary)
                {
                    DisableDesktopVM.ListOfSelectedSurfaces.Remove(SelectedSurface);
                }

            }
                 this.SurfaceSelectionChangedHandler(sender, e);
           
           
        }

        /// <summary>
        /// Subscribes, refreshes and clears the selection, then sets up the buttons and text by the
        /// same rule as a context value change.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            SubscribeEvents();
            RefreshArranger();
            SelectedSurface = null;
            if (MGPUSLSSupported_)
            {
                // The view model is taken only when the flag is true, so without support it stays
                // null and no list is updated. The direct cast throws InvalidCastException if
                // DataContext is another type.
                DisableDesktopVM = (DisableDesktopViewModel)this.DataContext;
                if (Arranger_ != null)
                {
                    if (Arranger_.Controls.Count > 2)
                    {
                        SelectAllButton.Visibility = Visibility.Visible;
                        ClearAllButton.Visibility = Visibility.Visible;
                        DisableDesktopsAspect_DescriptionText.Text = Localization.Foundation.Private.DisplaysManager.DisableSelectMoreThanOneDesktop;
                    }
                    else
                    {
                        SelectAllButton.Visibility = Visibility.Collapsed;
                        ClearAllButton.Visibility = Visibility.Collapsed;
                        DisableDesktopsAspect_DescriptionText.Text = Localization.Foundation.Private.DisplaysManager.DisableSelectOnlyOneDesktop;
                    }
                }
            }
            else
            {
                DisableDesktopsAspect_DescriptionText.Text = Localization.Foundation.Private.DisplaysManager.DisableDesktopSelectDesktop;
            }

        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Only events are detached on unload. Loaded attaches them again.
            UnsubscribeEvents();
        }

        /// <summary>
        /// True while the handlers are attached to the current context and arranger.
        /// </summary>
        private bool EventsSubscribed_;
        private bool MGPUSLSSupported_;
        /// <summary>
        /// Set once MGPUSLSSupported_ has been read from a context, so the query is not repeated.
        /// </summary>
        private bool IsMGPUSLSSupported_Initialized_;




        /// <summary>
        /// Captured from DataContext in UserControl_Loaded; null until then and when the flag is
        /// false.
        /// </summary>
        private DisableDesktopViewModel DisableDesktopVM;

        /// <summary>
        /// Does nothing without an arranger and a view model. Empties or creates the list, then
        /// marks each non-primary surface selected and adds it, so the list ends up holding exactly
        /// the non-primary surfaces.
        /// </summary>
        private void OnSelectAllButtonClick(object sender, EventArgs e)
        {
            if (Arranger_ != null && DisableDesktopVM != null)
            {
                if (DisableDesktopVM.ListOfSelectedSurfaces != null)
                {
                    DisableDesktopVM.ListOfSelectedSurfaces.Clear();
                }
                else
                {
                    DisableDesktopVM.ListOfSelectedSurfaces = new List<Surface>();
                }
                foreach (Control control in Arranger_.Controls)
                {
                    if (!((Surface)control).Primary)
                    {
                        ((Surface)control).Selected = true;
                        DisableDesktopVM.ListOfSelectedSurfaces.Add((Surface)control);
                    }

                }
            }

        }

        /// <summary>
        /// Deselects every non-primary surface even when there is no view model; the view model
        /// list is emptied only if both it and the list exist.
        /// </summary>
        private void OnClearAllButtonClick(object sender, EventArgs e)
        {
            if (Arranger_ != null)
            {
                foreach (Control control in Arranger_.Controls)
                {
                    if (!((Surface)control).Primary)
                    {
                        ((Surface)control).Selected = false;
                    }

                }
                if (DisableDesktopVM != null)
                {
                    if(DisableDesktopVM.ListOfSelectedSurfaces != null)
                    {
                        DisableDesktopVM.ListOfSelectedSurfaces.Clear();
                    }
                }
            }
        }

    }
}
