using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using static VELVIVEX.CLI.Component.Wizard.Shared.Private.WZUI;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.Common;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Wizard
{
    /// <summary>
    /// The Desktop Configuration Quick Task's form.
    /// </summary>
    internal sealed partial class WZ_DisplaysManagerFormDesktopConfiguration : UserControl
    {
        #region constants
        //The time length in milliseconds that we show the adapter index.
        private const int IDENTIFY_TIME = 2000; // milliseconds
        #endregion constants

        #region internal fields
        /// <summary>
        /// The country-dependent strings holder.
        /// </summary>
        internal StringHolder s;
        #endregion internal fields

        #region private fields

        /// <summary>
        /// The refering Quick Task.
        /// </summary>
        private DisplaysManagerTask iTask;

        /// <summary>
        /// This context is used for online communication with the DisplayManager
        /// </summary>
        private IDisplayManagerCCAAContext IDisplayManagerCCAAContext_;
        #region new arranging
        /// <summary>
        /// The panel that contains all surfaces which represent monitors on current adapter
        /// </summary>
        private SurfacesArranger SurfaceArranger_;

        /// <summary>
        /// The object that holds all the informations about Monitors assotiated to each adapter's surface in the current panel.
        /// </summary>
        private IRuntimeConnector IRuntimeConnector_;
        #endregion new arranging
        #endregion private fields

        #region public methods & properties
        /// <summary>
        /// A direct reference to the S-Caste. Use it with caution!
        /// </summary>
        public SCaste sCaste
        {
            get
            {
                return iTask.sGraphicsCaste;
            }
        }

        /// <summary>
        /// A direct reference to the SGraphicsCaste. Necessary for the SurfaceArranger
        /// </summary>
        public SGraphicsCaste sGraphicsCaste
        {
            get
            {
                return iTask.sGraphicsCaste;
            }
        }

        /// <summary>
        /// The graphics caste interface of the current caste.
        /// </summary>
        public IGraphicsCaste iGraphicsCaste
        {
            get
            {
                return (sGraphicsCaste.ICaste as IGraphicsCaste);
            }
        }

        /// <summary>
        /// A direct reference to the S-Adapter-s. Use it with caution. Necessary for the SurfaceArranger
        /// </summary>
        public SAdapter[] sAdapters
        {
            get
            {
                return iTask.sAdapters;
            }
        }

        /// <summary>
        /// Initializes an instance of an <see cref="WZ_DisplaysManagerFormDesktopConfiguration"/> class.
        /// </summary>
        /// <param name="stringHolder_">The StringHolder that contains all the country-dependent strings used here.</param>
        internal WZ_DisplaysManagerFormDesktopConfiguration(StringHolder stringHolder_)
        {
            try
            {
                //Inits the form and all of its subcomponents. Partial class from the formdesigner.
                InitializeComponent();
                // Resources are applied again after the designer code has run.
                ResourceManager.ApplyResources(this);


                //Store the StringHolder that has all the country-dependent strings in a private field.
                s = stringHolder_;


                //Add a frame that holds the surfaces (represents monitors) we're going to draw. 
                Panel surfaceFrame = new Panel();
                surfaceFrame.BorderStyle = BorderStyle.FixedSingle;
                // The frame takes the middle half of the control's width, e.g. a 600 px wide
                // control gives a 300 px frame starting at 150 px.
                surfaceFrame.Width = this.Width / 2;
                // The height is the gap between the second and third description labels, so the
                // frame sits between them whatever their order.
                surfaceFrame.Height = Math.Abs(lblDescription3.Top - lblDescription2.Bottom);
                surfaceFrame.Top = this.lblDescription2.Bottom;
                surfaceFrame.Left = this.Width / 4;
                this.Controls.Add(surfaceFrame);

                // The display-manager context depends on the caste generation, and its constructor
                // also supplies the runtime connector that UpdateRuntimeConnector later fills.
                if (Generations.GraphicsCasteType.Ddvsi1 == Generations.GraphicsCasteVersion)
                {
                    IDisplayManagerCCAAContext_ = new DisplayManagerCCAANContext(out IRuntimeConnector_);
                }
                else //Caste is DAL2
                {
                    IDisplayManagerCCAAContext_ = new DisplayManagerCCAA2Context(out IRuntimeConnector_);
                }
                // The arranger gets no UI context and no string holder.
                SurfaceArranger_ = new SurfacesArranger(null, null, null);
                surfaceFrame.Controls.Add(SurfaceArranger_);
                // Subscribed only after the arranger exists; any drag is then sent to
                // OnSurfacePositionChanged.
                SubscribeArrangerEvents();

                //We will use the identify button to detect the adapter index for each display device
                //"Identify"
                VELVIVEX.CLI.Component.Wizard.Shared.Private.WZUI.IWZForm.AddToolTip(btnidentify, s.lblStrTTIdentify.Text);

                //Put everything into the parent control area.
                this.Dock = DockStyle.Fill;

                //Initially, hide the entire control's content.
                this.Hide();
            }
            catch (Exception ex)
            {
                // A failure is only logged, so the form can exist with no arranger or context, and
                // later calls will then fail.
                LogMessages.Exception(ex);
            }
        }

        public SGraphicsAdapter GetSGraphicsAdapter(int adapterIndex_)
        {
            // Returns null when the adapter at that index is not a graphics adapter; an index
            // outside the array throws.
            return sAdapters[adapterIndex_] as SGraphicsAdapter;
        }
        #endregion public methods & properties

        #region internal methods

        /// <summary>
        /// Populates the control contents each time the Quick Task is activated.
        /// </summary>
        /// <param name="iTask_">The Quick Task that instantiates this form.</param>
        internal void Populate(ITask iTask_, bool showControls_)
        {
            if (iTask_ == null)
                LogMessages.ReportNullArgumentAndThrowException("iTask");
            // Populate needs a DisplaysManagerTask; any other task type leaves iTask null and the
            // next line throws, which is caught and logged.
            this.iTask = iTask_ as DisplaysManagerTask;

            try
            {
                iTask.bPopulating = true;
                UpdateRuntimeConnector();
                //Bring forward the entire control.
                this.BringToFront();
                //Show the entire control's content.
                this.Show();
                // Not reached when an exception occurs, so bPopulating stays true after a failure.
                iTask.bPopulating = false;
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Destroys the control's content whenever the Quick Task is deactivated.
        /// </summary>
        internal void Destroy()
        {
            //Hide the entire control's content.
            this.Hide();
            //Remove the reference to the Quick Task.
            iTask = null;
        }

        /// <summary>
        /// Disposes the members of the form.
        /// </summary>
        /// <param name="isDisposing_">True if the state of its parent is just about to be disposed.</param>
        protected override void Dispose(bool isDisposing_)
        {
            if (isDisposing_ && components != null)
            {
                components.Dispose();
            }

            base.Dispose(isDisposing_);
        }

        public void UpdateRuntimeConnector()
        {
            try
            {
                // Adapters that are not graphics adapters are added as null entries, so the list
                // keeps the same positions as sAdapters.
                List<SGraphicsAdapter> SAdapters = new List<SGraphicsAdapter>();
              
                foreach (SAdapter sad in sAdapters)
                {
                    SAdapters.Add(sad as SGraphicsAdapter);
                }

                IRuntimeConnector_.Update(sCaste, SAdapters, iGraphicsCaste);
                // The arranger is given the context (and drawn) only after the connector has the current adapters.
                SurfaceArranger_.SetContext(IDisplayManagerCCAAContext_, null, null);
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }
		
        /// <summary>
        /// Matches a Display Name to Screen.DeviceName
        /// </summary>
        /// <param name="screen">The screen to compare.</param>
        /// <param name="displayName">The display device name.</param>
        /// <returns>True if the names match.</returns>
        private bool IsDisplayNameEqual(Screen screen, string displayName)
        {
            bool equal = false;
            // We have to consider special cases like:
            // \\.\DISPLAY1  --> are Strings not equal
            // \\.\DISPLAY10 --> are Strings not equal
            // dependent on the order in our DisplayInfo Arrays, one of the Tasks will fail here.. Solution is to match exact
            string sDeviceName = screen.DeviceName;

            // Names must match exactly or differ only by a non-digit suffix, so "\\.\DISPLAY1"
            // does not match "\\.\DISPLAY10".
            if (sDeviceName.Length == displayName.Length)
            {
                equal = sDeviceName.Equals(displayName);
            }

            else if (sDeviceName.Length > displayName.Length)
            {
                if (sDeviceName.StartsWith(displayName))
                {
                    if (Char.IsNumber(sDeviceName[displayName.Length]))
                    {
                        equal = false;
                    }
                    else
                    {
                        equal = true;
                    }
                }
                else
                {
                    equal = false;
                }
            }
            else
            {
                equal = false;
            }
            return (equal);
        }
        /// <summary>
        /// Displays the surface index of each active adapter on its screen with windows forms
        /// </summary>
        private void Identify()
        {
            try
            {
                List<IdentifyForm> idForms = new List<IdentifyForm>();
                IdentifyForm idForm = null;

                ReadOnlyCollection<SGraphicsAdapter> allAdapters = IDisplayManagerCCAAContext_.GetActiveAdapters();
                foreach (SGraphicsAdapter adapter in allAdapters)
                {
                    // An adapter with no matching screen still creates a form, but the form is
                    // never shown or closed.
                    idForm = new IdentifyForm();

                    //Find which Display the Adapter is attached to
                    foreach (Screen screen in Screen.AllScreens)
                    {
                        if (IsDisplayNameEqual(screen, adapter.DispDeviceName))
                        {
                            idForm.Bounds = screen.Bounds;
                            idForm.ShownText = adapter.SurfaceIndex.ToString();

                            idForms.Add(idForm);

                            break;
                        }
                    }
                }

                foreach (IdentifyForm idF in idForms)
                {
                    idF.Show();
                    // Pumps messages so each form paints before the UI thread sleeps.
                    Application.DoEvents();
                }

                // Blocks the UI thread for the full two seconds while the numbers are shown, so
                // the page does not respond during that time.
                System.Threading.Thread.Sleep(IDENTIFY_TIME);

                foreach (IdentifyForm idF in idForms)
                {
                    idF.Close();
                }

                //Cleanup memory
                idForms.Clear();
                idForms = null;
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        void btnidentify_Click(object sender, EventArgs e)
        {
            Identify();
        }

        private void SubscribeArrangerEvents()
        {
            SurfaceArranger_.OnSurfacePositionChanged += new EventHandler<SurfaceMovedEventArgs>(OnSurfacePositionChanged);
        }

        private void UnSubscribeArrangerEvents()
        {
            // Removing a new delegate for the same method and target still unsubscribes the
            // handler added earlier.
            SurfaceArranger_.OnSurfacePositionChanged -= new EventHandler<SurfaceMovedEventArgs>(OnSurfacePositionChanged);
        }

        private void OnSurfacePositionChanged(object sender, SurfaceMovedEventArgs e)
        {
            // Adapters are matched by Index, not by reference, to find the one that was moved.
            SAdapter adapter = e.Surface.Adapter;
            List<DMInfo> gDMInfo = new List<DMInfo>();
            List<DMInfo> rejectedTopology = null;

            foreach (SGraphicsAdapter sga in IDisplayManagerCCAAContext_.GetPresentAdapters())
            {
                DisplaysManagerInfo dmi = sga.DisplaysManagerInfo;
                ModeInfo newRequested = dmi.Mode.Control.Requested;

                bool moved = false;
                if (sga.Index == adapter.Index) //our current adapter in the surface current adapter array
                {
                    // Use the recommended OS location so that the position is right
                    // in all surface sizes (minimized, big and normal).
                    System.Drawing.Point p = e.RecommendedOsLlocation;
                    newRequested.XPos = p.X;
                    newRequested.YPos = e.RecommendedOsLlocation.Y;

                    moved = true;
                }

                // Every present adapter is sent, with only the moved one flagged, so the whole
                // topology is recalculated together.
                DMInfo dmInfo = new DMInfo(sga.Index, sga.OSAdapterIndex, sga.Present, sga.Active, dmi.Primary.Control.Current,
                                                            newRequested, dmi.Mapping.Control.Current, moved);

                gDMInfo.Add(dmInfo);
            }

            // When the new arrangement is rejected, the arranger is refreshed so the dragged
            // surface returns to the current layout.
            if (!IDisplayManagerCCAAContext_.RequestRecalculateDisplayArrangement(gDMInfo, out rejectedTopology, true))
            {
                SurfaceArranger_.RefreshContent();
            }
        }
        #endregion internal methods
    }
}
