/*
 * Hosts a DesktopArrangementCtrl on a wizard page for a DisplaysManagerTask, and can show each
 * active display's number on its monitor. The constructor builds the designer controls and places
 * the arrangement control between the second and third description labels. The page then stays
 * hidden until Populate(ITask, bool) stores the task, fills the arrangement control and shows the
 * page. Most properties and getters read through the stored task, so they need that call to have
 * run and Destroy not to have cleared it. The scroll bars pass their movement deltas to the
 * arrangement control.
 */
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.Common;
using VELVIVEX.ResourceManagement.Foundation.Private;
using static VELVIVEX.CLI.Component.Wizard.Shared.Private.WZUI;
using VELVIVEX.CLI.Component.Wizard.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Wizard
{
    internal sealed class WZ_DisplaysManagerFormDesktopConfiguration : UserControl, IDisplaysManagerGenericForm
    {
        #region Fields
        /// <summary>
        /// Milliseconds for which Identify keeps its number forms on screen while the UI thread
        /// sleeps.
        /// </summary>
        private const int IDENTIFY_TIME = 2000;
        internal StringHolder s;
        private DisplaysManagerTask iTask;
        DesktopArrangementCtrl deskArrCtrl = null;

        private Label lblDescription1;
        private Label lblDescription2;
        private Label lblDescription3;
        private Button btnidentify;
        private VScrollBar vScrollBarDeskArr;
        private HScrollBar hScrollBarDeskArr;
        private IContainer components;
        #endregion

        #region Propertys
        /// <summary>
        /// Each of these task-backed properties dereferences iTask, so it throws while no task is
        /// stored, either before Populate(ITask, bool) or after Destroy.
        /// </summary>
        public SCaste sCaste { get { return iTask.sGraphicsCaste; } }
        public SGraphicsCaste sGraphicsCaste { get { return iTask.sGraphicsCaste; } }
        public ICaste iCaste { get { return iTask.sGraphicsCaste.ICaste; } }
        public IGraphicsCaste iGraphicsCaste { get { return iTask.sGraphicsCaste.ICaste as IGraphicsCaste; } }
        public SAdapter[] sAdapters { get { return iTask.sAdapters; } }
        public DMInfo[] dminfos { get { return iTask.DMinfos; } }
        public int currentSelectiveIndex { get { return iTask.currentSelectiveIndex; } }
        
        public HScrollBar hScrollbar { get { return hScrollBarDeskArr; } }
        public VScrollBar vScrollbar { get { return vScrollBarDeskArr; } }
        #endregion

        #region Constructor
        internal WZ_DisplaysManagerFormDesktopConfiguration(StringHolder stringHolder_)
        {
            try
            {
                InitializeComponent(); 
                ResourceManager.ApplyResources(this);
                s = stringHolder_;

                deskArrCtrl = new DesktopArrangementCtrl(this, stringHolder_);
                Controls.Add(deskArrCtrl);
                deskArrCtrl.Width = this.Width / 2;
                // The height fills the gap between the two labels, less 10 pixels above and 10
                // below; for a 200-pixel gap, the control is 180 high and starts 10 below label 2.
                // Half the page's width with a quarter-width left offset centres it horizontally.
                deskArrCtrl.Height = Math.Abs(lblDescription3.Top - lblDescription2.Bottom) - 20;
                deskArrCtrl.Top = lblDescription2.Bottom + 10;
                deskArrCtrl.Left = this.Width / 4;

                deskArrCtrl.SetInitialSize(deskArrCtrl.Width, deskArrCtrl.Height);

                VELVIVEX.CLI.Component.Wizard.Shared.Private.WZUI.IWZForm.AddToolTip(btnidentify, s.lblStrTTIdentify.Text);

                Dock = DockStyle.Fill;
                // Shown only when Populate(ITask, bool) calls Show.
                Hide();
            }
            catch (Exception ex) { LogMessages.Exception(ex); }
        }
        #endregion

        #region Getters/Setters
        public SGraphicsAdapter GetCurrentSelectiveSGraphicsAdapter()
        {
            // The 'as' cast returns null when the entry is not an SGraphicsAdapter, which Populate
            // checks; an index outside the array throws.
            return sAdapters[currentSelectiveIndex] as SGraphicsAdapter;
        }
        public SGraphicsAdapter GetSGraphicsAdapter(int adapterIndex_)
        {
            return sAdapters[adapterIndex_] as SGraphicsAdapter;
        }
        public DMInfo GetCurrentSelectiveDM_INFO()
        {
            return dminfos[currentSelectiveIndex];
        }
        public DMInfo GetDM_INFO(int adapterIndex_)
        {
            return dminfos[adapterIndex_];
        }
        #endregion Getters/Setters

        #region Methods

        /// <summary>
        /// Fills the arrangement control only when both the adapter and its DMInfo exist at the
        /// current index. A null adapter is logged, a null DMInfo is skipped silently, and
        /// exceptions are logged rather than rethrown.
        /// </summary>
        public void Populate()
        {
            try
            {
                SGraphicsAdapter sGraphicsAdapter = GetCurrentSelectiveSGraphicsAdapter();
                if (sGraphicsAdapter != null)
                {
                    DMInfo dminfo = GetCurrentSelectiveDM_INFO();
                    if (dminfo != null)
                    {
                        deskArrCtrl.Populate();
                    }
                }
                else
                { LogMessages.LogError("Null SGraphicsAdapter"); }
            }
            catch (Exception ex) { LogMessages.Exception(ex); }
        }

        public void ChangeAdapter(int adapterIndex_)
        {
        }

        public void AutoApply()
        {
            sGraphicsCaste.IComponent.Apply(ApplyType.Restorable);
        }

        public List<Angle> GetAllowableRotations(int adapterIndex)
        {
            return null;
        }

        /// <summary>
        /// The task must be a DisplaysManagerTask. bPopulating stays true while the page is filled
        /// and shown, and is cleared afterwards.
        /// </summary>
        internal void Populate(ITask iTask_, bool showControls_)
        {
            if (iTask_ == null)
            { LogMessages.ReportNullArgumentAndThrowException("iTask"); }

            iTask = (iTask_ as DisplaysManagerTask);
            iTask.bPopulating = true;            
            Populate();

            BringToFront();
            Show();

            iTask.bPopulating = false;
        }

        /// <summary>
        /// After this, the task-backed members throw until the next Populate(ITask, bool).
        /// </summary>
        internal void Destroy()
        {
            this.Hide();
            this.iTask = null;
        }
        #endregion

        #region Event Handlers

        protected override void Dispose(bool isDisposing_)
        {
            if (isDisposing_)
            {
                if (components != null)
                { components.Dispose(); }
            }
            base.Dispose(isDisposing_);
        }

        /// <summary>
        /// Matches when the names are identical, or when the screen name extends the adapter name
        /// with a non-digit; for example, DISPLAY1 matches DISPLAY1 but not DISPLAY10, because the
        /// next character '0' is a digit. A screen name shorter than the adapter name never
        /// matches.
        /// </summary>
        bool IsDisplayNameEqual(Screen screen, int adapterIndex)
        {
            bool bName = false;
            string a = screen.DeviceName;
            string b = GetSGraphicsAdapter(adapterIndex).DispDeviceName;
            if (a.Length == b.Length)
            { bName = a.Equals(b); }
            else if (a.Length > b.Length)
            {
                if (a.StartsWith(b))
                {
                    if (Char.IsNumber(a[b.Length]))
                    { bName = false; }
                    else
                    { bName = true; }
                }
                else
                { bName = false; }
            }
            else
            { bName = false; }
            return bName;
        }

        private void Identify()
        {
            try
            {
                List<IdentifyForm> IdentifyFormList = new List<IdentifyForm>();
                IdentifyForm identifyForm = null;

                // Each active DMInfo gets a fresh form, sized to the first screen whose name
                // matches the adapter at DEMAdapterIndex and labelled with OSAdapterIndex. A form
                // with no matching screen is never added, so it is never shown.
                foreach (var dminfo in dminfos)
                { 
                    if (dminfo.IsActive == true)
                    {
                        var demAdapterIndex = dminfo.DEMAdapterIndex;
                        var osAdapterIndex = dminfo.OSAdapterIndex;
                        //RECREATE IT IN EVERY LOOP
                        identifyForm = new IdentifyForm();

                        foreach (var scr in Screen.AllScreens)
                        {
                            if(IsDisplayNameEqual( scr,demAdapterIndex))
                            {
                                identifyForm.Bounds = scr.Bounds;                                
                                identifyForm.ShownText = osAdapterIndex.ToString();
                                IdentifyFormList.Add(identifyForm);
                                break;
                            }
                        }
                    }
                }

                foreach (IdentifyForm aForm in IdentifyFormList)
                {
                    aForm.Show();
                    // Lets each form paint before the sleep below blocks the message loop.
                    Application.DoEvents();
                }

                // The whole page stops responding for IDENTIFY_TIME while the forms are up.
                Thread.Sleep(IDENTIFY_TIME);

                foreach (IdentifyForm aForm in IdentifyFormList)
                {
                    aForm.Close();
                }

                IdentifyFormList.Clear();
                IdentifyFormList = null;
             }
            catch (Exception ex) { LogMessages.Exception(ex); }
        }

        private void btnidentify_Click(object sender, EventArgs e)
        {
            this.Identify();
        }

        private void hScrollBarDeskArr_Scroll(object sender, ScrollEventArgs e)
        {
            // The Scroll event fires before Value is updated, so this passes the movement delta;
            // going from 10 to 25 calls ScrollX(15).
            deskArrCtrl.ScrollX(e.NewValue - hScrollBarDeskArr.Value);
        }

        private void vScrollBarDeskArr_Scroll(object sender, ScrollEventArgs e)
        {
            deskArrCtrl.ScrollY(e.NewValue - vScrollBarDeskArr.Value);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// The label positions set from resources here determine where the constructor places the
        /// arrangement control, so this must run first.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WZ_DisplaysManagerFormDesktopConfiguration));
            this.lblDescription1 = new Label();
            this.lblDescription2 = new Label();
            this.lblDescription3 = new Label();
            this.btnidentify = new Button();
            this.vScrollBarDeskArr = new VScrollBar();
            this.hScrollBarDeskArr = new HScrollBar();
            this.SuspendLayout();
            // 
            // lblDescription1
            // 
            this.lblDescription1.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lblDescription1, "lblDescription1");
            this.lblDescription1.Name = "lblDescription1";
            // 
            // lblDescription2
            // 
            this.lblDescription2.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lblDescription2, "lblDescription2");
            this.lblDescription2.Name = "lblDescription2";
            // 
            // lblDescription3
            // 
            this.lblDescription3.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lblDescription3, "lblDescription3");
            this.lblDescription3.Name = "lblDescription3";
            // 
            // btnidentify
            // 
            resources.ApplyResources(this.btnidentify, "btnidentify");
            this.btnidentify.Name = "btnidentify";
            this.btnidentify.Click += new EventHandler(this.btnidentify_Click);
            // 
            // vScrollBarDeskArr
            // 
            resources.ApplyResources(this.vScrollBarDeskArr, "vScrollBarDeskArr");
            this.vScrollBarDeskArr.Name = "vScrollBarDeskArr";
            this.vScrollBarDeskArr.Scroll += new ScrollEventHandler(this.vScrollBarDeskArr_Scroll);
            // 
            // hScrollBarDeskArr
            // 
            resources.ApplyResources(this.hScrollBarDeskArr, "hScrollBarDeskArr");
            this.hScrollBarDeskArr.Name = "hScrollBarDeskArr";
            this.hScrollBarDeskArr.Scroll += new ScrollEventHandler(this.hScrollBarDeskArr_Scroll);
            // 
            // WZ_DisplaysManagerFormDesktopConfiguration
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.vScrollBarDeskArr);
            this.Controls.Add(this.hScrollBarDeskArr);
            this.Controls.Add(this.btnidentify);
            this.Controls.Add(this.lblDescription3);
            this.Controls.Add(this.lblDescription2);
            this.Controls.Add(this.lblDescription1);
            this.Name = "WZ_DisplaysManagerFormDesktopConfiguration";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
