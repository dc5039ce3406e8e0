/*
 * Hosts a display-management page for a graphics caste inside the dashboard. Show(pageToShow)
 * wires the control to that page's aspect. It binds one shared string holder to both instruction
 * areas and pushes the caste and its graphics adapters into the runtime connector. It then starts
 * an ActivityInitial over the palette, canvas and instruction areas, subscribes to caste value
 * changes and shows the control. Reset undoes this: it unsubscribes, resets the connector, aborts
 * the activity and hides the control, and both Hide and Dispose go through it. Showing_ keeps
 * these steps paired, and Disposed_ makes later page calls throw.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    #region SurfacesManagerGui Class

    // ******************************************************************

    internal sealed class SurfacesManagerGui : UserControl, IDisplayManagerUIContext, IUIContext, IDBPageForm
    {
        #region Constants

        /// <summary>
        /// Serves both as the control's Name and as the object name reported in
        /// ObjectDisposedException.
        /// </summary>
        private const string FORM_NAME = "SurfacesManagerGui";

        #endregion

        #region Fields

        /// <summary>
        /// Null until Show creates it and null again after Reset, so InvokeActivity and
        /// GetMenuProvider depend on the control currently showing.
        /// </summary>
        private ActivityInitial ActivityInitial_;               ///< Current Activity

        /* Collection Fields are Instance fields */
        private StringHolder1 StringHolder_;
        
        /* Other Instance Fields */
        private ContentPanel ContentPanel_;
        private CanvasInstructionArea CanvasInstructionArea_;
        private PaletteInstructionArea PaletteInstructionArea_;
        private DisplaysPalette DisplaysPalette_;

        // Imported from the Controller
        private IDBAspect IDBAspect_;
        /// <summary>
        /// Created once in the constructor; this same stored delegate is subscribed in Show and
        /// unsubscribed in Reset.
        /// </summary>
        private NotifyGraphicsCaste GraphicsCasteValueChangesHandler_;
        private IDisplayManagerCCAAContext IDisplayManagerCCAAContext_;
        /// <summary>
        /// Set through the out parameter of the DisplayManagerCCAANContext constructor and
        /// null-checked before every use.
        /// </summary>
        private IRuntimeConnector IRuntimeConnector_;

        // Internal Fields
        private bool Disposed_;
        /// <summary>
        /// True from the end of a successful Show until the next Reset; it turns a second Show, and
        /// a Reset while hidden, into no-ops.
        /// </summary>
        private bool Showing_;

        #endregion

        private System.ComponentModel.IContainer components;

        #region Constructors and Destructors

        public SurfacesManagerGui()
        {
            InitializeComponent();

            ActivityInitial_ = null;

            // Create and Initialize the Display Manager Context
            IDisplayManagerCCAAContext_ = new DisplayManagerCCAANContext(out IRuntimeConnector_);

            GraphicsCasteValueChangesHandler_ = GraphicsCasteValueChangesHandlerWorker;

        }


        private void CreateStringHolder()
        {
            // Both instruction areas receive the same static holder instance, and Show must call
            // this before ActivityInitial is built, because ActivityInitial receives
            // StringHolder_.
            StringHolder_ = DB_SurfacesManager.stringHolder1;
            CanvasInstructionArea_.StringHolder = StringHolder_;
            PaletteInstructionArea_.StringHolder = StringHolder_;

        }
        #region IDisposable Methods/Destructor

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposed_ is set first, so repeated Dispose calls do nothing, and the finally block
            // runs base disposal even if Reset throws.
            if (!Disposed_)
            {
                Disposed_ = true;
                try
                {
                    if (disposing)
                    {
                        // Unsubscribes from the caste and aborts the activity before the child
                        // components are disposed.
                        Reset();
                        if (components != null)
                        {
                            components.Dispose();
                            components = null;
                        }
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }

        #endregion

        #endregion
        
        #region Properties
        public NotifyGraphicsCaste GraphicsCasteValueChangesHandler
        {
            get { return GraphicsCasteValueChangesHandler_; }
        }

        #endregion

        #region Methods
        public bool ApplicationModalState
        {
            get
            {
                return DBUI.IDBForm.ModalState;
            }
            set
            {
                DBUI.IDBForm.ModalState = value;
            }
        }
        public void InvokeActivity(string activityName)
        {
            ActivityInitial_.InvokeActivity(activityName);
        }

        public IMenuProvider GetMenuProvider()
        {
            return ActivityInitial_;
        }

        #region IDBForm Methods

        public void AddToolTip(Control control, string text)
        {
            DBUI.IDBForm.AddToolTip(control, text);
        }

        /// <summary>
        /// Always returns null.
        /// </summary>
        public Screen GetScreenCCCIsOn()
        {
            Screen foStandardDisplayManagerScreen = null;

            return foStandardDisplayManagerScreen;
        }

        public void SetFocusOnCCC()
        {
            DBUI.IDBForm.Form.Focus();
        }

        public void MakeCCCOnTop(bool onTop)
        {
            DBUI.IDBForm.Form.TopMost = onTop;
        }

        public void GetCCCLocationAndDimensions(ref Point DBFormLocation, ref Size DBFormSize)
        {
            // Not Relevant     
        }

        public string GetUICulture()
        {
            return DBUI.Runtime.Language.Code; /// IMPORTANT: This functions assumses that the System UI is current!!!
        }

        #endregion

        #region IDBPageForm Methods

        public void Show(IDBTreePage pageToShow)
        {

            // A Show call while already showing is ignored completely, including the disposed and
            // null checks below.
            if (!Showing_)
            {
                if (Disposed_)
                {
                    throw new ObjectDisposedException(FORM_NAME);
                }

                if (pageToShow == null)
                {
                    LogMessages.ReportNullArgumentAndThrowException("pageToShow");
                }

                CreateStringHolder();

                IDBAspect_ = pageToShow.IDBAspect;

                var sCasteNew = IDBAspect_.Adapter.Caste.SCaste;


                // The as-cast yields null when the caste is not a graphics caste, and that null is
                // passed on to the connector.
                IGraphicsCaste graphicsCasteNew = sCasteNew.ICaste as IGraphicsCaste;

                var sAdapterList = new List<SGraphicsAdapter>();

                // Each SAdapter is converted with as, so a non-graphics adapter adds a null entry
                // rather than throwing.
                foreach (var item in IDBAspect_.Adapter.Caste.AdapterList)
                {
                    sAdapterList.Add(item.SAdapter as SGraphicsAdapter);
                }

                if (IRuntimeConnector_ != null)
                {
                    IRuntimeConnector_.Update(sCasteNew, sAdapterList, graphicsCasteNew);
                }

                /* Internal Controls */

                ActivityInitial_ = new ActivityInitial(IDisplayManagerCCAAContext_, this, ContentPanel_,PaletteInstructionArea_, CanvasInstructionArea_,  DisplaysPalette_,StringHolder_);
                

                // The activity is started before the change subscription and before base.Show, so
                // a caste change can only reach the connector once the activity exists.
                ActivityInitial_.Start();

                ((IDBGraphicsCaste)IDBAspect_.Adapter.Caste).GraphicsCasteValueChanges += GraphicsCasteValueChangesHandler_;

                base.Show();

                Showing_ = true;
            }
        }

        public void Show(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }



            // If both pages use the same controller type and the control is already showing,
            // nothing happens and the current activity keeps running. A null pageToHide, a
            // different controller type, or a control that is not showing falls through to
            // Show(pageToShow). Short-circuiting means pageToHide is only dereferenced when it is
            // non-null.
            if (pageToHide == null || pageToHide.IDBAspectViewModelController.GetType() != pageToShow.IDBAspectViewModelController.GetType() || !Showing_)
            {
                Show(pageToShow);
            }

            }

        public void Hide(IDBTreePage pageToHide)
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            Reset();
        }

        public void Hide(IDBTreePage pageToHide, IDBTreePage pageToShow)
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            // Mirrors the two-page Show: when the next page has the same controller type, the
            // control is left up so that page can reuse it. A null pageToShow always hides.
            if (pageToShow == null || pageToHide.IDBAspectViewModelController.GetType() != pageToShow.IDBAspectViewModelController.GetType())
            {
                Hide(pageToHide);
            }
        }

        /// <summary>
        /// Only checks disposal; there are no defaults to apply.
        /// </summary>
        public void SetDefaults()
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
        }

        /// <summary>
        /// Always returns false.
        /// </summary>
        public bool ShowDefault()
        {
            return false;
        }

        #endregion

        private void Reset()
        {
            // When the control is not showing, nothing is done, so Hide on a hidden control does
            // nothing beyond its argument checks.
            if (Showing_)
            {
                if (IDBAspect_ != null)
                {
                    ((IDBGraphicsCaste)IDBAspect_.Adapter.Caste).GraphicsCasteValueChanges -= GraphicsCasteValueChangesHandler_;
                   
                }

                if (IRuntimeConnector_ != null)
                {
                    IRuntimeConnector_.Reset();
                }                

                if (ActivityInitial_ != null)
                {
                    ActivityInitial_.Abort();
                }

                // Cleared so the next Show builds a fresh activity.
                ActivityInitial_ = null;

                base.Hide();

                Showing_ = false;
            }
        }

        /// <summary>
        /// Receives caste value changes while showing and rebuilds the graphics adapter list from
        /// the new state. Unlike Show, it uses a direct cast, so an adapter that is not an
        /// SGraphicsAdapter raises InvalidCastException here.
        /// </summary>
        private void GraphicsCasteValueChangesHandlerWorker(SCaste newSCaste, SAdapter[] newSAdapters)
        {

            var sCasteNew = newSCaste;
            var graphicsCasteNew = sCasteNew.ICaste as IGraphicsCaste;

            var sAdaptersNew = new List<SGraphicsAdapter>();

            foreach (var item in newSAdapters)
            {
                sAdaptersNew.Add((SGraphicsAdapter)item);
            }           

            if (IRuntimeConnector_ != null)
            {
                IRuntimeConnector_.Update(sCasteNew, sAdaptersNew, graphicsCasteNew);
                // Sent after Update so that whatever reacts to the change sees the new caste and
                // adapters.
                IRuntimeConnector_.SendGraphicsCasteValueChanged();
            }

        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Creates the palette, the two instruction areas and the content panel that Show hands to
        /// ActivityInitial; sizes and layout come from the resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SurfacesManagerGui));
            this.DisplaysPalette_ = new VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.DisplaysPalette();
            this.PaletteInstructionArea_ = new VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard.PaletteInstructionArea();
            this.CanvasInstructionArea_ = new VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard.CanvasInstructionArea();
            this.ContentPanel_ = new VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard.ContentPanel();
            this.SuspendLayout();
            // DisplaysPalette_
            resources.ApplyResources(this.DisplaysPalette_, "DisplaysPalette_");
            this.DisplaysPalette_.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.DisplaysPalette_.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.DisplaysPalette_.Name = "DisplaysPalette_";
            this.DisplaysPalette_.SelectedItem = null;
            // PaletteInstructionArea_
            resources.ApplyResources(this.PaletteInstructionArea_, "PaletteInstructionArea_");
            this.PaletteInstructionArea_.Name = "PaletteInstructionArea_";
            // CanvasInstructionArea_
            resources.ApplyResources(this.CanvasInstructionArea_, "CanvasInstructionArea_");
            this.CanvasInstructionArea_.Name = "CanvasInstructionArea_";
            // ContentPanel_
            resources.ApplyResources(this.ContentPanel_, "ContentPanel_");
            this.ContentPanel_.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.ContentPanel_.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ContentPanel_.Canvas = null;
            this.ContentPanel_.Name = "ContentPanel_";
            // SurfacesManagerGUI
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.DisplaysPalette_);
            this.Controls.Add(this.PaletteInstructionArea_);
            this.Controls.Add(this.CanvasInstructionArea_);
            this.Controls.Add(this.ContentPanel_);
            this.Name = FORM_NAME;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }

    #endregion
}
