using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;
using System.Threading;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.Common;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.MultiVPU4.Graphics.Dashboard;
using VELVIVEX.CLI.Aspect.MultiVPU4.Graphics.Shared;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.MultiVPU4.Graphics.Dashboard
{
	/// <summary>
	/// This control is used to host the aspect's secondary / sub-aspect controls and "main" controls
	/// <para />It is typically referred to as the "PageForm"
	/// </summary>
	internal sealed class GUIDiagnostics_MultiVPU : System.Windows.Forms.UserControl, IDBPageForm
	{
		private static readonly string FORM_NAME = @"GUIDiagnostics_MultiVPU";
		/// <summary>
		/// This is how long, in milliseconds, the Identify overlays stay on screen.
		/// </summary>
		private static readonly int IDENTIFY_TIME = 2000;
        private static readonly string GRAPHICS_NAME = @"Graphics";
		/// <summary>Private IDBAspect object</summary>
		private IDBAspect IDBAspect_;

		/// <summary>Instantiated on ctor() to be attached to the aspect in the upon show hook. Callback that is called when the aspect value state changes (ref to SAspect object)</summary>
		/// <remarks>This method triggers when the aspect value changes</remarks>
		private readonly NotifyCCAA MyNotifyAspectValueChanges_;

		/// <summary>A reference to the base dashboard's form object(pointer)</summary>
		private IDBForm IDBForm_;

		/// <summary>Flags a connection to the aspect has been established</summary>
		private bool Showing_;

		private bool Populating_;
		/// <summary>Local reference to the value state of the aspect</summary>
		private SQuad S_;
		private SGraphicsCaste SGraphicsCaste_;
		private ICaste ICaste_;
        private VELVIVEX.CLI.Foundation.IComponent iRunTime = DBUI.Runtime;

		/// <summary>Controls if the form executing the Dispose method will be executed</summary>
		/// <remarks>Attempting to execute any dialog function after the form has been Disposed will cause an error to be thrown</remarks>
		private bool Disposed_;
        private SAdapter[] sAdapters;
        private List<int> SelectedAdapterIndexList = new List<int>();

        private DMInfo[] DMInfos;
        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelMultiVPUMain1;
        private System.Windows.Forms.GroupBox groupBox1;
        private Button btnIdentify;
        private ComboBox comboBoxGPUSelection;
        private Label labelGPUSelection;
        private Label labelPreActionMessage;
        private ListBox listBoxPreActionMsg;
        #endregion

		/// <summary>Instantiates an instance of this object, which becomes the CCAA "PageForm" by the CLI.Component.Dashboard dashboard component</summary>
		public GUIDiagnostics_MultiVPU()
		{
			// This is cached once here. Show and UpdateToolTip use this copy for tooltips.
			IDBForm_ = DBUI.IDBForm;   //One-ish time retrieval of the Dashboard's form pointer
			Showing_ = false;   // flag whether this class is Showing_ or not
			Populating_ = false;   
			MyNotifyAspectValueChanges_ = new NotifyCCAA(AspectValueChanges);

			InitializeComponent();
            ResourceManager.ApplyResources(this);
			// The page starts hidden until the dashboard calls Show with a page.
			Hide();
        } 

		private void Reset()
		{
			Hide();
			// The aspect is kept in a local before the field is cleared, so the callback can still
			// be unsubscribed from it.
			IDBAspect _IDBAspect_ = IDBAspect_;
			IDBAspect_ = null;
			SGraphicsCaste_ = null;
			ICaste_ = null;
			// Disconnecting happens only while connected, because DBAspectDisconnect throws when
			// not connected.
			if (Showing_)
			{
				DBAspectDisconnect(_IDBAspect_);
			}
		}

		internal void Cleanup()
		{
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The flag is set before cleanup, so a second Dispose call does nothing.
			if (!Disposed_)
			{
				Disposed_ = true;
				try
				{
					if (disposing)
					{
						Reset();
						if(components != null)
						{
							components.Dispose();
							components = null;
						}
					}
				}
				finally
				{
					// The base class is disposed even if Reset throws.
					base.Dispose(disposing);
				}
			}
		}

		#region Implementation of IDBForm PageForm access

		/// <summary>Used by the base window to instantiate the IDBAspect object (the runtime aspect constructor)</summary>
		/// <param name="pageToShow">The IDBAspect interface to associate with this form</param>
		public void Show(IDBTreePage pageToShow)
		{
			if (Disposed_)
				throw new ObjectDisposedException(FORM_NAME);
			if (pageToShow == null)
				LogMessages.ReportNullArgumentAndThrowException("pageToShow");

            IDBForm dbForm = DBUI.IDBForm;

            // The strings are read on every call instead of being cached. Without them the
            // tooltips are skipped.
            StringHolder sh = DB_MultiVPU4.StringHolder_;  //No onetime retrieval here because of multi-threading possibilities

            if (sh != null && dbForm != null)
            {
                IDBForm_.AddToolTip(comboBoxGPUSelection, sh.lblstrTTComboBoxGPUSelectionConfig.Text);
                IDBForm_.AddToolTip(btnIdentify, sh.lblstrTTButtonIdentify.Text);
            }
			IDBAspect_ = pageToShow.IDBAspect;

			// This cast assumes the aspect's caste is an SGraphicsCaste. The next line
			// dereferences the result.
			SGraphicsCaste_ = IDBAspect_.Adapter.Caste.SCaste as SGraphicsCaste;

            ICaste_ = SGraphicsCaste_.ICaste;

            // The adapter array is captured here. Identify and the naming code index into it.
            sAdapters = ICaste_.GetSAdapters();
			// The control is shown before connecting, so the first value-change callback populates
			// a visible page.
			Show();
            DBAspectConnect(IDBAspect_);
        }

		/// <summary>Used by the base window to instantiate the IDBAspect object (the runtime aspect constructor)</summary>
		/// <param name="pageToShow">The IDBAspect interface to associate with this form</param>
		/// <param name="pageToHide">The IDBAspect interface to disassociate with this form</param>
		public void Show(IDBTreePage pageToShow, IDBTreePage pageToHide)
		{
			if (Disposed_)
				throw new ObjectDisposedException(FORM_NAME);
			if (pageToShow == null)
				LogMessages.ReportNullArgumentAndThrowException("pageToShow");
			// pageToHide is ignored. This overload behaves exactly like Show(pageToShow).
			Show(pageToShow);   // we don't "really" care what the page to hide
		}

		/// <summary>Used by the base window to destruct the IDBAspect object (the runtime aspect destructor)</summary>
		/// <param name="pageToHide">The IDBAspect interface to disassociate with this form</param>
		public void Hide(IDBTreePage pageToHide)
		{
			if (Disposed_)
				throw new ObjectDisposedException(FORM_NAME);
			if (pageToHide == null)
				LogMessages.ReportNullArgumentAndThrowException("pageToHide");
			// Hiding always disconnects from the current aspect, whichever page is passed.
			Reset();   // we don't "really" care what the page to hide

		}

		/// <summary>Used by the base window to destruct the IDBAspect object (the runtime aspect destructor)</summary>
		/// <param name="pageToHide">The IDBAspect interface to disassociate with this form</param>
		/// <param name="pageToShow">The IDBAspect interface to associate with this form</param>
		public void Hide(IDBTreePage pageToHide, IDBTreePage pageToShow)
		{
			if (pageToHide == null)
				LogMessages.ReportNullArgumentAndThrowException("pageToHide");
			Hide(pageToHide);   // we don't "really" care what the page to hide
		}

		/// <summary>Used by the base window to set any aspect defaults</summary>
		public void SetDefaults()   // in. this form is retrieving it's defaults
		{
			if (Disposed_)
				throw new ObjectDisposedException(FORM_NAME);
		}
		/// <summary>
		/// sets causes establishment of default views
		/// </summary>
		/// <returns>flag indicating that the defaults should be used on exit of the parent form</returns>
		public bool ShowDefault()
		{
			// False means the parent form should not use defaults on exit.
			return false;
		}

		#endregion

		/// <summary>Used by this namespace to directly respond to a value state change notification by rebuilding the UI indicators</summary>
		private void Populate()
		{
          
            try
            {
                if (Disposed_)
                    throw new ObjectDisposedException(FORM_NAME);

                IDBForm dbForm = DBUI.IDBForm;

                StringHolder sh = DB_MultiVPU4.StringHolder_;  //No onetime retrieval here because of multi-threading possibilities

                if (dbForm != null && sh != null)
                {
                    if (!Populating_)
                    {
                        Populating_ = true;
                        // When the setting is not visible, every selection control is hidden and
                        // the message list is emptied. No combination list is built in that case.
                        if (!S_.MultiVPU4.VisibleToPRIRETIA)
                        {
                            labelGPUSelection.Visible = false;
                            labelGPUSelection.Enabled = false;

                            comboBoxGPUSelection.Visible = false;
                            comboBoxGPUSelection.Enabled = false;

                            btnIdentify.Visible = false;
                            btnIdentify.Enabled = false;

                            listBoxPreActionMsg.BeginUpdate();
                            listBoxPreActionMsg.Items.Clear();
                            listBoxPreActionMsg.EndUpdate();
                            Populating_ = false;
                            return;

                        }
                        // An empty combination list leaves nothing to choose, so the selector
                        // stays hidden. The Identify button stays visible here, but it is
                        // disabled.
                        if(S_.MultiVPU4.PossibleSlaveListList.Current.SlaveAdapterCombo.Count == 0) // This means the GPU is not part of any possible setup so invalid setup since cannot add a new master
                        {
                            labelGPUSelection.Visible = false;
                            labelGPUSelection.Enabled = false;
                            comboBoxGPUSelection.Visible = false;
                            comboBoxGPUSelection.Enabled = false;
                            btnIdentify.Enabled = false;
                        }
                        else
                        {
                            CreateGPUSelectionList();
                            if (!S_.MultiVPU4.Active)
                            {
                                comboBoxGPUSelection.Visible = false;
                                comboBoxGPUSelection.Enabled = false;
                                labelGPUSelection.Visible = false;
                                labelGPUSelection.Enabled = false;
                            }
                            else
                            {
                                // A selector with a single entry is hidden, because there is
                                // nothing to choose between. The messages for that one entry are
                                // still shown further down.
                                if (1 < comboBoxGPUSelection.Items.Count)
                                {
                                    comboBoxGPUSelection.Enabled = true;
                                    comboBoxGPUSelection.Visible = true;
                                    labelGPUSelection.Enabled = true;
                                    labelGPUSelection.Visible = true;
                                }
                                else
                                {
                                    if (1 == comboBoxGPUSelection.Items.Count)
                                    {
                                        comboBoxGPUSelection.Visible = false;
                                        comboBoxGPUSelection.Enabled = false;
                                        labelGPUSelection.Visible = false;
                                        labelGPUSelection.Enabled = false;
                                        
                                    }
                                }
                                
                                UpdateToolTip();
                            }
                        }
                        
                        // This runs only when no combinations exist. It shows the interconnection
                        // warning from the aspect's overall status code rather than from a
                        // per-combination code.
                        if (S_.MultiVPU4.PossibleSlaveListList.Current.SlaveAdapterCombo.Count == 0 && (SQuad.MVPUSTATE_INVALIDINTERCONNECTION == (SQuad.MVPUSTATE_INVALIDINTERCONNECTION & S_.MultiVPU4.StatusCode.Current)))  // Invalid Settings that cannot be added to any adapters
                        {
                            listBoxPreActionMsg.BeginUpdate();
                            listBoxPreActionMsg.Items.Clear();
                            DisplayInSubStrings(sh.lblStrWarning_INVALIDINTERCONNECTION.Text);
                            listBoxPreActionMsg.Items.Add("\r\n");
                            listBoxPreActionMsg.EndUpdate();
                            
                        }

                        // This clears and refills the messages whenever at least one combination
                        // was listed. It replaces whatever the block above added.
                        if (1 <= comboBoxGPUSelection.Items.Count)
                        {
                            listBoxPreActionMsg.BeginUpdate();
                            listBoxPreActionMsg.Items.Clear();
                            ShowErrorMessagesIfAny();
                            listBoxPreActionMsg.EndUpdate();
                        }
                        Populating_ = false;
                    }
                    

                    
                }
            }
            catch (Exception ee)
            {
                LogMessages.Exception(ee);
            }
          
		}

        #region Aspect Connectivity Management

        /// <summary>Associates the aspect with this form and adds the NotifyCCAA callback</summary>
		/// <param name="myIDBAspect"></param>
		private void DBAspectConnect(IDBAspect myIDBAspect)
		{
			// Only one subscription is allowed. A second connect without a disconnect throws.
			if (!Showing_)
			{
				Showing_ = true;
				myIDBAspect.ValueChanges += MyNotifyAspectValueChanges_;
			}
			else
			{
				LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
			}
		}
        /// <summary>Dissociates the aspect with this form and removes the NotifyCCAA callback</summary>
		/// <param name="myIDBAspect"></param>
		private void DBAspectDisconnect(IDBAspect myIDBAspect)
		{
			if (Showing_)
			{
				Showing_ = false;
				myIDBAspect.ValueChanges -= MyNotifyAspectValueChanges_;
			}
			else
			{
				// This message is reused for a disconnect attempted while not connected.
				LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
			}
		}

		/// <summary>Callback that addresses the form in the UI</summary>
		/// <param name="newSCCAA">Contains the new state of the aspect value state</param>
		private void AspectValueChanges(INamed sender, SCCAA newSCCAA)
		{
			SAspect newSAspect = newSCCAA as SAspect;

			if (Disposed_)
				throw new ObjectDisposedException(FORM_NAME);
			if (newSAspect == null)
				LogMessages.ReportNullArgumentAndThrowException("newSAspect");

			// The latest state is stored even while hidden. It is rendered only while connected.
			S_ = newSAspect as SQuad;

			if (Showing_)// Req. for aspects with more than one control on them (other than check box controls)
				Populate();
		}

		#endregion

        

        #region New Methods

        #region Event Callbacks

        private void comboBoxGPUSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Disposed_) throw new ObjectDisposedException(FORM_NAME);
            
            try
            {

                // With no ValueMember, SelectedValue is the bound SlaveCombination object. A null
                // selection is thrown here and then only logged.
                SlaveCombination SlaveCom = (SlaveCombination)comboBoxGPUSelection.SelectedValue;
                if (SlaveCom != null)
                {
                    listBoxPreActionMsg.BeginUpdate();
                    listBoxPreActionMsg.Items.Clear();
                    // This stores a reference to the combination's own list, not a copy.
                    SelectedAdapterIndexList = SlaveCom.PossibleSlaveCombination;
                    this.ShowErrorMessagesIfAny();
                    this.UpdateToolTip();
                    listBoxPreActionMsg.EndUpdate();
                }
                else
                {
                    throw new Exception("Error, No selection!!!");
                }
            }
            catch (Exception ee)
            {
                LogMessages.Exception(ee);
            }
        }

        private void btnIdentify_Click(object sender, EventArgs e)
        {
            if (Disposed_) throw new ObjectDisposedException(FORM_NAME);
            

            try
            {
                List<IdentifyForm> identifyFormList = new List<IdentifyForm>();
                IdentifyForm identifyForm = null;

                this.DMInfos = new DMInfo[this.sAdapters.Length];

                


                //4. Create DMInfo objects for each indicated graphics adapter
                for (int x = 0; x < this.sAdapters.Length; x++)
                {
                    SGraphicsAdapter sAdapter = this.sAdapters[x] as SGraphicsAdapter;
                    this.DMInfos[x] = new DMInfo(sAdapter.Index, sAdapter.SurfaceIndex, sAdapter.Present, sAdapter.DisplaysManagerInfo.Active.Control.Requested, sAdapter.DisplaysManagerInfo.Primary.Control.Requested, sAdapter.DisplaysManagerInfo.Mode.Control.Requested, sAdapter.DisplaysManagerInfo.Mapping.Control.Requested, sAdapter.DisplaysManagerInfo.Primary.Control.Requested);

                    // Only active adapters get an overlay. It is placed at the display's desktop
                    // position.
                    if (this.DMInfos[x].IsActive)
                    {
                        int DemAdpterIndex = this.DMInfos[x].DEMAdapterIndex;
                        int OSAdpterIndex = this.DMInfos[x].OSAdapterIndex;

                        Angle Orientation = sAdapter.DisplaysManagerInfo.Mode.Control.Current.Orientation;
                        int targetRotatedHorzRes, targetRotatedVertRes;
                        // At 90 or 270 degrees the displayed width and height are swapped. For
                        // example, a 1920x1080 mode rotated 90 degrees gives a 1080-wide,
                        // 1920-tall overlay.
                        switch (Orientation)
                        {
                            case Angle.Angle90:
                            case Angle.Angle270:
                                targetRotatedHorzRes = sAdapter.DisplaysManagerInfo.Mode.Control.Current.YRes;
                                targetRotatedVertRes = sAdapter.DisplaysManagerInfo.Mode.Control.Current.XRes;
                                break;
                            case Angle.Angle0:
                            case Angle.Angle180:
                            default:
                                targetRotatedHorzRes = sAdapter.DisplaysManagerInfo.Mode.Control.Current.XRes;
                                targetRotatedVertRes = sAdapter.DisplaysManagerInfo.Mode.Control.Current.YRes;
                                break;

                        }

                        int targetHorzPosition = sAdapter.DisplaysManagerInfo.Mode.Control.Current.XPos;
                        int targetVertPosition = sAdapter.DisplaysManagerInfo.Mode.Control.Current.YPos;

                        identifyForm = new IdentifyForm();
                        identifyForm.Bounds = new Rectangle(targetHorzPosition, targetVertPosition, targetRotatedHorzRes, targetRotatedVertRes);
                        // The number shown is the OS adapter index, not the index used elsewhere
                        // on this page.
                        identifyForm.ShownText = OSAdpterIndex.ToString();
                        identifyFormList.Add(identifyForm);
                    }
                }
                

               
                foreach (IdentifyForm id in identifyFormList)
                {
                    id.Show();
                    // DoEvents lets each overlay paint before the sleep below. The sleep holds the
                    // UI thread for IDENTIFY_TIME milliseconds.
                    Application.DoEvents();
                }
                Thread.Sleep(IDENTIFY_TIME);
                foreach (IdentifyForm id in identifyFormList)
                {
                    id.Close();
                }
                identifyFormList.Clear();
                identifyFormList = null;
            }
            catch (Exception ee)
            {
                LogMessages.Exception(ee);
            }
        }

        #endregion

        /// <summary>
        /// To show the Error Message if any to the end user
        /// </summary>
        /// 
        private void ShowErrorMessagesIfAny()
        {
            try
            {
                IDBForm dbForm = DBUI.IDBForm;

                StringHolder sh = DB_MultiVPU4.StringHolder_;  //No onetime retrieval here because of multi-threading possibilities

                if (sh != null && dbForm != null)
                {
                    SlaveAdapterComboListStruct curSAComboList = S_.MultiVPU4.PossibleSlaveListList.Current;

                    foreach (SlaveAdapterComboStruct curSAComboStruct in curSAComboList.SlaveAdapterCombo)
                    {
                        // The match is order-sensitive, so the selection must keep the order in
                        // which the aspect listed the adapters.
                        if (IntListEqual(curSAComboStruct.SlaveAdpaterList, SelectedAdapterIndexList))
                        {

                            int iTempStatusCode = curSAComboStruct.ErrorCode;

                            // Each test requires every bit of the mask to be set in the
                            // combination's error code, not just any one of them.
                            if ((SQuad.MVPUSTATE_INVALIDINTERCONNECTION == (iTempStatusCode & SQuad.MVPUSTATE_INVALIDINTERCONNECTION)))
                            {
                                DisplayInSubStrings(sh.lblStrWarning_INVALIDINTERCONNECTION.Text);
                                listBoxPreActionMsg.Items.Add("\r\n");
                            }
                            if ((SQuad.MVPUSTATE_NODISPLAYCONNECT == (iTempStatusCode & SQuad.MVPUSTATE_NODISPLAYCONNECT)))
                            {
                                DisplayInSubStrings(sh.lblStrWarning_NODISPLAYCONNECTED.Text);
                                listBoxPreActionMsg.Items.Add("\r\n");

                            }

                            if ((SQuad.MVPUSTATE_3DACTIVE == (iTempStatusCode & SQuad.MVPUSTATE_3DACTIVE)))
                            {
                                DisplayInSubStrings(sh.lblStrWarning_3DACTIVE.Text);
                                listBoxPreActionMsg.Items.Add("\r\n");

                            }
                            // Any of these four "will downgrade" bits shows the same single
                            // pipes-downgrade warning.
                            if ((SQuad.MVPUSTATE_DOWNGRADEMEM == (iTempStatusCode & SQuad.MVPUSTATE_DOWNGRADEMEM) ||
                                 SQuad.MVPUSTATE_DOWNGRADEVISMEM == (iTempStatusCode & SQuad.MVPUSTATE_DOWNGRADEVISMEM) ||
                                 SQuad.CIMVPUSTATE_DOWNGRADEMEMBANKS == (iTempStatusCode & SQuad.CIMVPUSTATE_DOWNGRADEMEMBANKS) ||
                                 SQuad.MVPUSTATE_DOWNGRADEPIPES == (iTempStatusCode & SQuad.MVPUSTATE_DOWNGRADEPIPES)))
                            {
                                DisplayInSubStrings(sh.lblStrWarning_DOWNGRADEPIPES.Text);
                                listBoxPreActionMsg.Items.Add("\r\n");
                            }

                            if ((SQuad.MVPUSTATE_LESSTHAN8LANE_MASTER == (iTempStatusCode & SQuad.MVPUSTATE_LESSTHAN8LANE_MASTER)))
                            {
                                DisplayInSubStrings(sh.lblStrWarning_LESSTHAN8LANE_MASTER.Text);
                                listBoxPreActionMsg.Items.Add("\r\n");
                            }
                            if ((SQuad.MVPUSTATE_LESSTHAN8LANE_SLAVE == (iTempStatusCode & SQuad.MVPUSTATE_LESSTHAN8LANE_SLAVE)))
                            {
                                DisplayInSubStrings(sh.lblStrWarning_LESSTHAN8LANE_SLAVE.Text);
                                listBoxPreActionMsg.Items.Add("\r\n");

                            }

                            // Any of these four "already downgraded" bits shows one shared
                            // warning.
                            if ((SQuad.MVPUSTATE_MEMISDOWNGRADED == (iTempStatusCode & SQuad.MVPUSTATE_MEMISDOWNGRADED)) ||
                                (SQuad.MVPUSTATE_VISMEMISDOWNGRADED == (iTempStatusCode & SQuad.MVPUSTATE_VISMEMISDOWNGRADED)) ||
                                (SQuad.CIMVPUSTATE_MEMBANKSDOWNGRADED == (iTempStatusCode & SQuad.CIMVPUSTATE_MEMBANKSDOWNGRADED)) ||
                                (SQuad.MVPUSTATE_PIPESDOWNGRADED == (iTempStatusCode & SQuad.MVPUSTATE_PIPESDOWNGRADED)))
                            {
                                DisplayInSubStrings(sh.lblStrWarning_PIPESDOWNGRADED.Text);
                                listBoxPreActionMsg.Items.Add("\r\n");
                            }


                            // Only the first combination whose adapter list equals the selection
                            // is reported.
                            break;
                        }
                    }

                }
            }
            catch (Exception ee)
            {
                LogMessages.Exception(ee);

            }
        }

        private bool IsDisplayNameEqual(System.Windows.Forms.Screen screen, int adapterIndex)
        {
            bool equal = false;
            string ScreenDisplayName = screen.DeviceName;

            SGraphicsAdapter sAdpater = this.sAdapters[adapterIndex] as SGraphicsAdapter;
            string AdapterDisplayName = sAdpater.DispDeviceName;
            
            // Equal-length names must match exactly. A longer screen name matches when it starts
            // with the adapter name, unless the next character is a digit.
            if (ScreenDisplayName.Length == AdapterDisplayName.Length)
            {
                equal = ScreenDisplayName.Equals(AdapterDisplayName);
            }
            else
            {
                if (ScreenDisplayName.Length > AdapterDisplayName.Length)
                {
                    bool retVal = ScreenDisplayName.StartsWith(AdapterDisplayName);
                    if(retVal)
                    {
                        // This keeps a name ending in "1" from matching a screen whose name
                        // continues as "10" or "12".
                        if (Char.IsNumber(ScreenDisplayName[AdapterDisplayName.Length]))
                        {
                            equal = false; // Display names are same as far as the start but the next char is number meaning that it is a different display name. Hence returning false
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
            }
            return equal;
        }

        /// <summary>
        /// to split the incoming string into maximum of 65 chars and add it to the listbox.
        /// </summary>
        /// <param name="ToBeDisplayed"></param>
        private void DisplayInSubStrings(string ToBeDisplayed)
        {
            string Temp1 = string.Empty;
            string Temp2 = string.Empty;
            
            int iTotalChars = ToBeDisplayed.Length;
            int iMaxChars = 65;
            bool boolFound = false;


            // A string shorter than 65 characters goes in as one line. A string of exactly 65
            // characters also ends up as one line, through the else branch of the loop.
            if (iTotalChars < iMaxChars)
            {
                listBoxPreActionMsg.Items.Add(ToBeDisplayed);       
            }
            else
            {
                bool boolRepeat = true;
                while (boolRepeat)
                {
                    iMaxChars = 65;
                    if (iTotalChars > iMaxChars)
                    {

                        // If the character at index 64 is not a space, the code scans back from
                        // index 63 for a space. It splits at that space, so the space begins the
                        // next line. If it finds no space down to index 1, it cuts hard at 65
                        // characters.
                        if(false == ToBeDisplayed.Substring(iMaxChars - 1, 1).Equals(" ")) // To avoid cutting of the first char of the next line, moving the position of the split to end of the line
                        {
                            boolFound = true;
                            int i = 1; //iMaxChars is already 65 so iMaxChars is same as i+65, hence starting i from 1
                            // Worked example: for 100 characters with the last space before the
                            // limit at index 60, the first line is characters 0 to 59. The
                            // remaining 40 characters, starting with that space, become the final
                            // line.
                            while (boolFound && (i + 1) < iMaxChars)   
                            {
                                if(ToBeDisplayed.Substring(iMaxChars-(i+1),1).Equals(" "))
                                {
                                    boolFound = false;
                                    iMaxChars = iMaxChars - (i + 1);
                                }
                                ++i;
                            }
                        }

                        Temp1 = ToBeDisplayed.Substring(0, iMaxChars);
                        listBoxPreActionMsg.Items.Add(Temp1);
                        Temp2 = ToBeDisplayed.Substring(iMaxChars, (iTotalChars - iMaxChars));
                        // The comparison uses the possibly shortened split position, not 65. A
                        // remainder shorter than the line just emitted is added whole, even if it
                        // is longer than 65 characters.
                        if (iMaxChars > Temp2.Length)
                        {
                            listBoxPreActionMsg.Items.Add(Temp2);
                            boolRepeat = false;
                        }
                        else
                        {
                            ToBeDisplayed = Temp2;
                            iTotalChars = ToBeDisplayed.Length;
                        }
                        
                        
                    }
                    else
                    {
                        listBoxPreActionMsg.Items.Add(ToBeDisplayed);
                        boolRepeat = false;
                    }

                }


                
            }
        }

        /// <summary>
        /// To find That the Params inserted are same or not.
        /// </summary>
        /// <param name="A"></param>
        /// <param name="B"></param>
        /// <returns></returns>
        /// 
        private bool IntListEqual(List<int> A, List<int> B)
        {
            bool bRetVal = false;

            bRetVal = (A.Count == B.Count) ? true : false;

            if (bRetVal)
            {
                // Lists holding the same values in a different order compare unequal. Two empty
                // lists compare equal.
                for (int i = 0; i < A.Count; i++)
                {
                    bRetVal = ((int)A[i] == (int)B[i]) ? true : false;

                    if (false == bRetVal)
                    {
                        break;
                    }
                }
            }

            return (bRetVal);
        } 

        /// <summary>
        /// To update the comboBoxGPUSelection tooltip 
        /// </summary>
        /// 

        private void UpdateToolTip()
        {
            string sTooltipMsg = string.Empty;
            string friendlyName = string.Empty;
            ICaste thisICaste = iRunTime.GetSCaste(GRAPHICS_NAME).ICaste;
            int nullStringIndex = -1;

            // With no selection, the existing tooltip is left unchanged.
            if(SelectedAdapterIndexList.Count != 0)
            {
                for (int i = 0; i < SelectedAdapterIndexList.Count; i++)
                {
                    SAdapter tempAdapter = thisICaste.GetSAdapter(SelectedAdapterIndexList[i]);
                    // Friendly names can carry a NUL terminator. Only the text before the first
                    // NUL is shown.
                    nullStringIndex = tempAdapter.FriendlyName.IndexOf("\0");
                    if (-1 != nullStringIndex)
                    {
                        friendlyName = tempAdapter.FriendlyName.Substring(0, nullStringIndex);
                    }
                    else
                    {
                        friendlyName = tempAdapter.FriendlyName;
                    }

                    // Each entry reads "<index>. <name>" followed by two spaces. For example,
                    // index 1 named "X" gives "1. X  ".
                    sTooltipMsg = sTooltipMsg + SelectedAdapterIndexList[i].ToString() + ". " + friendlyName + "  "; 
                }
                IDBForm_.AddToolTip(comboBoxGPUSelection, sTooltipMsg);
            }
        }

        /// <summary>
        /// To show the GPU list to the End user using the Combo Box control
        /// </summary>
        /// 
        private void CreateGPUSelectionList()
        {
            List<SlaveCombination> SlaveCombinationList = new List<SlaveCombination>();
            int defaultSelectedIndex = -1;

            SlaveAdapterComboListStruct curSAComboList = S_.MultiVPU4.PossibleSlaveListList.Current;

            foreach (SlaveAdapterComboStruct curSAComboStruct in curSAComboList.SlaveAdapterCombo)
            {
                SlaveCombination sCombination = new SlaveCombination();

                sCombination.PossibleSlaveCombination = new List<int>(curSAComboStruct.SlaveAdpaterList);
                sCombination.PossibleSlaveCombinationName = CreateGPUCombinationName(sCombination.PossibleSlaveCombination);
                // Combinations with an empty name, meaning all slaves are headless or naming
                // failed, are not offered.
                if (false == sCombination.PossibleSlaveCombinationName.Equals(string.Empty))
                {
                    SlaveCombinationList.Add(sCombination);
                }
            }
            if (SlaveCombinationList.Count != 0)
            {

                comboBoxGPUSelection.DataSource = SlaveCombinationList;
                comboBoxGPUSelection.DisplayMember = "PossibleSlaveCombinationName";
                defaultSelectedIndex = 0;
                // Setting SelectedIndex raises SelectedIndexChanged, which reads SelectedValue.
                // Because no ValueMember is set, that value is the SlaveCombination item itself.
                comboBoxGPUSelection.SelectedIndex = defaultSelectedIndex;  // sets the default selection

                if (1 < SlaveCombinationList.Count)
                {
                    comboBoxGPUSelection.Enabled = true;
                    comboBoxGPUSelection.Visible = true;
                    labelGPUSelection.Visible = true;
                }
                else
                {
                    comboBoxGPUSelection.Enabled = false;
                    comboBoxGPUSelection.Visible = false;
                    labelGPUSelection.Visible = false;
                }

                labelGPUSelection.Enabled = comboBoxGPUSelection.Enabled;
                // The first combination is the default selection, so the messages and tooltip
                // below describe it.
                SelectedAdapterIndexList = SlaveCombinationList[defaultSelectedIndex].PossibleSlaveCombination; // Sets the default highlighted combination

            }
            else
            {
                comboBoxGPUSelection.Visible = false;
                labelGPUSelection.Visible = false;
            }
           
        }

        /// <summary>
        /// To create the combo Box text based on the content of the LC node w.r.t. the adapter index
        /// </summary>
        /// <param name="PossibleSlaveCombination"></param>
        /// <returns></returns>
        /// 

        private string CreateGPUCombinationName(List<int> PossibleSlaveCombination)
        {
           
            try
            {
                IDBForm dbForm = DBUI.IDBForm;

                StringHolder sh = DB_MultiVPU4.StringHolder_;  //No onetime retrieval here because of multi-threading possibilities

                 string sTempRetVal = string.Empty;

                if (sh != null && dbForm != null)
                {
                    string sPossibleCombination = sh.lblGPUs.Text;
                    int iPossibleSlaveCount = PossibleSlaveCombination.Count;

                    foreach (int iSlaveAdapterIndex in PossibleSlaveCombination)
                    {

                        // Slave indices are used directly as positions in sAdapters, which was
                        // filled by Show().
                        SGraphicsAdapter sAdapter = this.sAdapters[iSlaveAdapterIndex] as SGraphicsAdapter;

                        // Do not consider the headless Adapter while creating the combo box text at run-time thus decrease the effective number of possible combination by 1
                        if (false == sAdapter.IsHeadless)
                        {
                            sTempRetVal = string.Format("{0}{1}", sTempRetVal + iSlaveAdapterIndex.ToString(), @" ");
                        }
                        else
                        {
                            iPossibleSlaveCount--;
                        }

                    }

                    // If every slave is headless, the result stays empty, and
                    // CreateGPUSelectionList drops the combination.
                    if (false == sTempRetVal.Equals(string.Empty))
                    {
                        string sMasterLC = string.Format(@"{0}{1}{2}", IDBAspect_.Adapter.SAdapter.Index.ToString(), @" ", sTempRetVal);
                        sTempRetVal = string.Format(@"{0}{1}{2}{1}({1}{3})", (iPossibleSlaveCount + 1), @" ", sPossibleCombination, sMasterLC);
                    }
                    
                    
                }

                // An empty string is also returned when the string holder or the form is not yet
                // available.
                return (sTempRetVal);

            }
            catch (Exception ee)
            {
                LogMessages.Exception(ee);
                return (string.Empty);
            }

        }
        #endregion

        #region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GUIDiagnostics_MultiVPU));
            this.labelMultiVPUMain1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.listBoxPreActionMsg = new System.Windows.Forms.ListBox();
            this.labelPreActionMessage = new System.Windows.Forms.Label();
            this.btnIdentify = new System.Windows.Forms.Button();
            this.comboBoxGPUSelection = new System.Windows.Forms.ComboBox();
            this.labelGPUSelection = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelMultiVPUMain1
            // 
            this.labelMultiVPUMain1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelMultiVPUMain1, "labelMultiVPUMain1");
            this.labelMultiVPUMain1.Name = "labelMultiVPUMain1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.listBoxPreActionMsg);
            this.groupBox1.Controls.Add(this.labelPreActionMessage);
            this.groupBox1.Controls.Add(this.btnIdentify);
            this.groupBox1.Controls.Add(this.comboBoxGPUSelection);
            this.groupBox1.Controls.Add(this.labelGPUSelection);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // listBoxPreActionMsg
            // 
            this.listBoxPreActionMsg.FormattingEnabled = true;
            resources.ApplyResources(this.listBoxPreActionMsg, "listBoxPreActionMsg");
            this.listBoxPreActionMsg.Name = "listBoxPreActionMsg";
            // 
            // labelPreActionMessage
            // 
            this.labelPreActionMessage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelPreActionMessage, "labelPreActionMessage");
            this.labelPreActionMessage.Name = "labelPreActionMessage";
            // 
            // btnIdentify
            // 
            resources.ApplyResources(this.btnIdentify, "btnIdentify");
            this.btnIdentify.Name = "btnIdentify";
            this.btnIdentify.UseVisualStyleBackColor = true;
            this.btnIdentify.Click += new System.EventHandler(this.btnIdentify_Click);
            // 
            // comboBoxGPUSelection
            // 
            this.comboBoxGPUSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxGPUSelection, "comboBoxGPUSelection");
            this.comboBoxGPUSelection.FormattingEnabled = true;
            this.comboBoxGPUSelection.Name = "comboBoxGPUSelection";
            this.comboBoxGPUSelection.SelectedIndexChanged += new System.EventHandler(this.comboBoxGPUSelection_SelectedIndexChanged);
            // 
            // labelGPUSelection
            // 
            this.labelGPUSelection.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelGPUSelection, "labelGPUSelection");
            this.labelGPUSelection.Name = "labelGPUSelection";
            // 
            // GUIDiagnostics_MultiVPU
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.labelMultiVPUMain1);
            this.Name = "GUIDiagnostics_MultiVPU";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
