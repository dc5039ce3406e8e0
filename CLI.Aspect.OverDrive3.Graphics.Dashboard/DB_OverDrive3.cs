/*
 * Adds an OverDrive3 page to the dashboard for each adapter that exposes a visible OverDrive3
 * aspect, and supplies a confirmation dialog. Check builds one DB_OverDrive3 per qualifying
 * adapter and records it both on the adapter and in a shared static list. The first constructor
 * creates the localisation keys that all instances share; Cleanup clears them so the next
 * constructor makes them again. Initialize_Client reads branding text and images, registers
 * localised strings, and hooks the revert handler of every tracked instance.
 * BuildTreeForAdvancedView then adds one tree node bound to a lazily created control, and
 * Destroy_Client releases the control and unhooks the handler. OverDrive3ConfirmDlg is a fixed
 * dialog that ends with OK or Cancel depending on the button pressed.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;


namespace VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Dashboard
{
	public sealed class DB_OverDrive3 : DBAspect
	{
        #region private fields

        /// <summary>
        /// Every instance that Check creates, across all adapters, is kept here. The list is
        /// synchronized for concurrent adds, and OD_RevertInitialize walks it to hook revert
        /// handlers.
        /// </summary>
        static ArrayList db_OverDrive3s	=	ArrayList.Synchronized(new ArrayList ());

        private static readonly string HELP_FILE_NAME = "kei1183997697548";

        // Variables for Main (left, root) Navigation tree node
        // ...in Root Leaf
        private string							advBannerTextRootLeaf;
        private Image							advBannerImageRootLeaf;
        private string							advTreeTextRootLeaf;
        private Icon							advTreeIconRootLeaf;

        /// <summary>
        /// Readonly members from StringHolder
        /// </summary>
        private StringHolder					stringHolder;
		private Panel							drawArea;
        /// <summary>
        /// Created on first use by PrepareForBuild, handed to the tree node, and destroyed in
        /// Destroy_Client.
        /// </summary>
        private DB_OverDrive3Control            myDBControlMainController;  
        /// <summary>
        /// The three keys are static and shared by all instances. Only the first constructor call
        /// after startup or Cleanup creates them; later instances reuse them.
        /// </summary>
        private static ILocalisationKey         advTreeTextRootLeafKey;
        private static ILocalisationKey         aspectNameKey;
        private static ILocalisationKey			hkFactoryOverDriveKey;      // hk: HotKey
        /// <summary>
        /// Kept so that Destroy_Client can unsubscribe the same delegate from
        /// RevertAfterComponentUpdated. A null value also tells OD_RevertInitialize that the
        /// instance is not yet hooked.
        /// </summary>
        private RequestRevertDialog             requestRevertDialog;
        private static readonly string          MAIN_FORM = "Main Form";

        private const string ADV_NAME_ROOT_LEAF = "ADV: OverDrive3 (root)";
		#endregion

		internal	DB_OverDrive3 (HAdapter adapter_, SOverDrive3 sOverDrive3_) : 
			base (SOverDrive3.AspectName, adapter_, SGraphicsCaste.CasteName)
		{
			if (sOverDrive3_ == null)
				LogMessages.ReportNullArgumentAndThrowException ("sOverDrive3");

			SAspect = sOverDrive3_;

			string	casteName	=	SGraphicsCaste.CasteName;
			string	aspectName	=	SOverDrive3.AspectName;

            // Path of caste, aspect and root-leaf name. It identifies the tree text string, and
            // Initialize_Client later fills it with the branded label.
            string[] mainAdvTreeNodePath = new string[] { casteName, aspectName, ADV_NAME_ROOT_LEAF };

            if (advTreeTextRootLeafKey == null)
                advTreeTextRootLeafKey = Localisations.NewILocalisationKey(mainAdvTreeNodePath);

            string[] aspectNames = new string[] { casteName, VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Shared.SOverDrive3.AspectName };
            if (aspectNameKey == null)
                aspectNameKey = Localisations.NewILocalisationKey(aspectNames);

            string[] overdriveHotKeyFactory = new string[] { casteName, VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Shared.SOverDrive3.AspectName, "Restore default VPU and memory clocks" };
            if (hkFactoryOverDriveKey == null)
                hkFactoryOverDriveKey = Localisations.NewILocalisationKey(overdriveHotKeyFactory);
		}

		#region	public classwide services

		/// <summary>
		/// A page is made only when the adapter exposes the aspect and VisibleToPRIRETIA is set.
		/// Otherwise nothing is added. Errors are logged and rethrown.
		/// </summary>
		public static	void	Check (HAdapter adapter)
		{
			if (adapter == null)
				LogMessages.ReportNullArgumentAndThrowException ("adapter");

			DB_OverDrive3 db_OverDrive3 = null;

			try
			{
				SOverDrive3 sOverDrive3 = null;

				// The cast yields null when the adapter has no OverDrive3 aspect, and in that case
				// no page is created.
				sOverDrive3 = adapter.SAdapter.IAdapter.GetSAspect (SOverDrive3.AspectName) as SOverDrive3;
				if  (sOverDrive3 != null)
				{
					if (sOverDrive3.VisibleToPRIRETIA)
					{
						db_OverDrive3 = new DB_OverDrive3 (adapter, sOverDrive3);
						adapter.AspectList.Add (db_OverDrive3);
					}
				}
                // Only an instance that was actually built and added to the adapter is tracked for
                // revert hooking.
                if (db_OverDrive3 != null)
                    db_OverDrive3s.Add (db_OverDrive3);
			}
			catch (Exception e)
			{
				LogMessages.ReportExceptionAndThrowException (e);
			}
		}

  		override public	void	Destroy ()
		{
		}
        
        public static void Cleanup()
        {
            // Nulling the keys makes the next constructor call create fresh ones.
            advTreeTextRootLeafKey = null;
            aspectNameKey = null;
            hkFactoryOverDriveKey = null;
        }

        #endregion	// public classwide services

        #region public aspect services
		public override void Initialize_Client (Panel plugInPanel_)
		{
			if (plugInPanel_ == null)
				LogMessages.ReportNullArgumentAndThrowException ("plugInPanel");

            string tempNavNameStr = null;
            string tempBannerNameStr = null;

            drawArea = plugInPanel_;
			stringHolder = new StringHolder ();

			try
			{
                // branding support
				tempBannerNameStr = stringHolder.lblStrOVERDRIVE.Text;
                // The banner image, tree icon and labels all come from the StringHolder's designer
                // resources.
                advBannerImageRootLeaf = stringHolder.pbBannerImage.Image;
                Bitmap icon = stringHolder.ilNodeImage.Images[0] as Bitmap;
                // White pixels are turned transparent before the bitmap is converted to an icon
                // handle for the tree node.
                icon.MakeTransparent(System.Drawing.Color.White);
                advTreeIconRootLeaf = Icon.FromHandle(icon.GetHicon());

                tempNavNameStr = stringHolder.lblStrOVERDRIVE.Text;

                // branding support: corner label and nav tree label always need to contain valid data
                bool bannerNameNotEmpty = false;
                bool navNameNotEmpty = false;

                if ((null != tempBannerNameStr) && (false == string.Equals(tempBannerNameStr, string.Empty)))
                {
                    bannerNameNotEmpty = true;
                }
                if ((null != tempNavNameStr) && (false == string.Equals(tempBannerNameStr, string.Empty)))
                {
                    navNameNotEmpty = true;
                }

                // Both texts come from the same label, so they fall back together. If the label
                // text is "" or null, both flags are false and the label becomes "OVERDRIVE" on
                // both the banner and the tree.
                if (bannerNameNotEmpty && (!navNameNotEmpty))
                {
                    tempNavNameStr = tempBannerNameStr;
                }
                if (!bannerNameNotEmpty)
                {
                    if (navNameNotEmpty)
                    {
                        tempBannerNameStr = tempNavNameStr;
                    }
                }
                if ((!bannerNameNotEmpty) && (!navNameNotEmpty))
                {
                    tempNavNameStr = tempBannerNameStr = "OVERDRIVE";
                }
                advBannerTextRootLeaf = tempBannerNameStr;
                advTreeTextRootLeaf = tempNavNameStr;

                IDBForm idbForm = DBUI.IDBForm;
                idbForm.AddLocalisation(advTreeTextRootLeafKey, advTreeTextRootLeaf);
                // The aspect-name key and the root-leaf key both resolve to the same branded tree
                // text.
                idbForm.AddLocalisation(aspectNameKey, advTreeTextRootLeaf);
                idbForm.AddLocalisation(hkFactoryOverDriveKey, stringHolder.lblStrHKActionRestoreDefaults.Text);

                // This static call hooks every tracked instance, including those of other
                // adapters. The null guard keeps each instance from being subscribed twice.
                DB_OverDrive3.OD_RevertInitialize();
			}
			catch (Exception e)
			{
				// Failures here are logged but not rethrown, so the client keeps running with
				// whatever fields were set before the error.
				LogMessages.Exception (e);
			}
		}

		public override void Destroy_Client ()
		{
			if (myDBControlMainController != null)
			{
				myDBControlMainController.Destroy_DB ();
				myDBControlMainController = null;
			}

			stringHolder = null;
			drawArea = null;

            advBannerTextRootLeaf = null;
            advTreeTextRootLeaf = null;

            // Unsubscribing and nulling the handler lets a later OD_RevertInitialize hook this
            // instance again.
            if (requestRevertDialog != null)
            {
                DBUI.IDBForm.RevertAfterComponentUpdated -= requestRevertDialog;
                requestRevertDialog = null;
            }
		}


		public static	void Cleanup_DB ()
		{
			DB_OverDrive3Control.Cleanup_DB ();
		}

		public override void BuildTreeForAdvancedView (IDBTreeNodeRoot aspectRoot_)
		{
			if (aspectRoot_ == null)
				LogMessages.ReportNullArgumentAndThrowException ("aspectRoot");

			// Makes sure the control exists before the node references it. The control receives
			// drawArea, which stays null unless Initialize_Client ran first.
			PrepareForBuild ();

			try
			{
                // The node's caption uses the tree text when Generations.Version is 2 or above,
                // and the banner text otherwise.
                IDBTreeNode node = aspectRoot_.Add(ADV_NAME_ROOT_LEAF, true, HideFromUI.NO, advTreeTextRootLeaf, advTreeIconRootLeaf, ADV_NAME_ROOT_LEAF, true, myDBControlMainController, VELVIVEX.LOG.Foundation.Generations.Version >= 2 ? advTreeTextRootLeaf : advBannerTextRootLeaf, null, advBannerImageRootLeaf, HELP_FILE_NAME, false);
                node.Visible = true;
			}
			catch (Exception e)
			{
				LogMessages.ReportExceptionAndThrowException (e);
			}
		}
		#endregion

		#region private services (that are	accessed via	delegate's).

		void	PrepareForBuild ()
		{
			if (stringHolder == null)
				stringHolder = new StringHolder ();

			// The control is built once per instance and reused on rebuilds until Destroy_Client
			// clears it.
			if (myDBControlMainController == null)
				myDBControlMainController = new DB_OverDrive3Control (MAIN_FORM, stringHolder, drawArea);
		}

		#endregion

		#region Revert

        public static void OD_RevertInitialize()
        {
            foreach (DB_OverDrive3 item in db_OverDrive3s)
            {
                if (item.requestRevertDialog == null)
                {
                    // Adding to a null delegate simply stores the new delegate, so the field ends
                    // up holding exactly this handler.
                    item.requestRevertDialog += new RequestRevertDialog(item.OD_RevertAfterComponentUpdated);
                    DBUI.IDBForm.RevertAfterComponentUpdated += item.requestRevertDialog;
                }
            }
        }

        /// <summary>
        /// When applied clocks can be restored, starts the keep/revert dialog of the Reverting component for
        /// this adapter (it restores them through the Runtime unless they are kept) and returns true.
        /// </summary>
        private bool OD_RevertAfterComponentUpdated()
        {
            if (((IAspect_OverDrive3)SAspect.IAspect).IsRestoreAvailable())
            {
                // The result of CallMOM is returned as is. The adapter index is passed as a
                // decimal string so the Reverting component targets this adapter.
                return Communications.CallMOM(new string[] { "Start", "Reverting", "-overdrive3", Adapter.SAdapter.Index.ToString() });
            }
            return false;
        }
		#endregion
	}

    #region OverDrive3ApplyWarningDlg

    sealed class OverDrive3ConfirmDlg : Form
    {
        private static readonly string BRANDING_ICON_PACKAGE = "Core-Static";
        private static readonly string BRANDING_ICON_FILE_NAME = "branding.ico";

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Used by WinForms")]
        private PictureBox pbWarning;
        private Button btnApply;
        private Button btnCancel;
        private Label lbMessage1;
        private Label lbMessage2;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Initializes a new instance of OverDrive3ConfirmDlg
        /// </summary>
        internal OverDrive3ConfirmDlg()
        {
            // Required for Windows Form Designer support

            InitializeComponent();
            // Resources are applied after InitializeComponent, so they override the designer
            // defaults.
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources (this);
            this.Icon = VELVIVEX.LOG.Foundation.Brandings.GetIcon (BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME);

            //make the red background of the image transparent
            (pbWarning.Image as System.Drawing.Bitmap).MakeTransparent(System.Drawing.Color.Red);

            IDBForm ComponentDBForm = DBUI.IDBForm;
            // The picture box is re-skinned after its red background has been made transparent.
            ComponentDBForm.ReSkinPictureBox(pbWarning);
        }

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool isDisposing_ )
        {
            if ( isDisposing_ )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose (isDisposing_);
        }

        /// <summary>
        /// Called when any button is clicked (except on close)
        /// </summary>
        private void Buttons_Click(Object sender, System.EventArgs e)
        {
            // If the sender is not a Button, cur_button is null and the next line throws. The
            // catch logs the exception and leaves the dialog open.
            Button cur_button = sender as Button;

            try
            {
                // The match is on the Name assigned in InitializeComponent. Every button other
                // than btnApply, including btnCancel, yields Cancel.
                if( "btnApply" == cur_button.Name )
                    this.DialogResult = DialogResult.OK;
                else
                    this.DialogResult = DialogResult.Cancel;

                this.Close();
            }
            catch (Exception ex)
            {
                LogMessages.Exception( ex );
            }
        }


        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OverDrive3ConfirmDlg));
            this.lbMessage1 = new System.Windows.Forms.Label();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lbMessage2 = new System.Windows.Forms.Label();
            this.pbWarning = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // lbMessage1
            // 
            this.lbMessage1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbMessage1, "lbMessage1");
            this.lbMessage1.Name = "lbMessage1";
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.Click += new System.EventHandler(this.Buttons_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.Buttons_Click);
            // 
            // lbMessage2
            // 
            this.lbMessage2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbMessage2, "lbMessage2");
            this.lbMessage2.Name = "lbMessage2";
            // 
            // pbWarning
            // 
            resources.ApplyResources(this.pbWarning, "pbWarning");
            this.pbWarning.Name = "pbWarning";
            this.pbWarning.TabStop = false;
            // 
            // OverDrive3ConfirmDlg
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ControlBox = false;
            this.Controls.Add(this.pbWarning);
            this.Controls.Add(this.lbMessage2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.lbMessage1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OverDrive3ConfirmDlg";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).EndInit();
            this.ResumeLayout(false);

        }
    }
    #endregion
}
