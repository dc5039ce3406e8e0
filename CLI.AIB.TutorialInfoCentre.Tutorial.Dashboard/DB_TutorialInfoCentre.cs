/*
 * Registers an info-centre aspect on a dashboard and supplies its tree leaf, localised menu text
 * and display page. Check adds the aspect only when the graphics adapter reports the info centre
 * as visible and the adapter has an aspect list. Initialize_Client keeps the plug-in panel and,
 * once until Cleanup_DB, copies strings from a lazily built StringHolder into static fields and
 * registers them with the dashboard form under keys made in the constructor.
 * BuildTreeForAdvancedView first readies one shared controller with the holder, panel and aspect,
 * then adds a leaf bound to it. The controller adds one static GUI_Std to the panel on its first
 * Show, and Cleanup_DB disposes both the holder and that GUI.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;

using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

using Label = System.Windows.Forms.Label;

namespace VELVIVEX.CLI.AIB.TutorialInfoCentre.Tutorial.Dashboard
{
	public class DB_TutorialInfoCentre : DBAspect
	{
		/// <summary>
		/// Passed as the name of the shared controller in PrepareForBuild.
		/// </summary>
		private const string MAIN_FORM = "Main Form";

		/// <summary>
		/// Each name is the third part of a localisation key; the STD name is also passed twice to
		/// aspectRoot.Add.
		/// </summary>
		private const string STD_NAME_ROOT_LEAF = "STD: TutorialInfoCentre (root)";
		private const string ADV_NAME_ROOT_LEAF = "ADV: TutorialInfoCentre (root)";
		private const string ADV_NAME_ROOT_SUB = "ADV: TutorialInfoCentre (sub)";
		private const string ADV_NAME_ROOT_SUB_PAGE1_LEAF = "ADV: TutorialInfoCentre -> Page 1 (root.sub.leaf)";
		private const string ADV_NAME_ROOT_SUB_PAGE2_LEAF = "ADV: TutorialInfoCentre -> Page 2 (root.sub.leaf)";
		/// <summary>
		/// The standard help file name is handed to the leaf built in BuildTreeForAdvancedView.
		/// </summary>
		private const string STD_HELP_FILE_NAME = "TutorialInfoCentre_Standard_Settings";
		private const string ADV_HELP_FILE_NAME = "TutorialInfoCentre_Advanced_Settings";
		private const string ADV_PAGE1_HELP_FILE_NAME = "TutorialInfoCentre_Advanced_Page1_Settings";
		private const string ADV_PAGE2_HELP_FILE_NAME = "TutorialInfoCentre_Advanced_Page2_Settings";

		/// <summary>
		/// Keys are static: the first constructor builds them, later instances reuse them, and
		/// Cleanup nulls them so the next constructor rebuilds them.
		/// </summary>
		private static ILocalisationKey aspectNameKey;
		private static ILocalisationKey stdTreeTextRootLeafKey;
		private static ILocalisationKey advTreeTextRootLeafKey;
		private static ILocalisationKey advTreeTextRootSubKey;
		private static ILocalisationKey advTreeTextRootSubPage1LeafKey;
		private static ILocalisationKey advTreeTextRootSubPage2LeafKey;

		/// <summary>
		/// One controller shared by every instance; PrepareForBuild creates it lazily and Cleanup
		/// drops it.
		/// </summary>
		private static DB_TutorialInfoCentreStdControl myDBTutorialInfoCentreStdController;

		/// <summary>
		/// Filled by Initialize_Client while localised is false and reset to null by Cleanup_DB.
		/// </summary>
		private static string stdBannerTextRootLeaf;
		private static string stdTreeTextRootLeaf;
		private static string advBannerTextRootLeaf;
		private static string advTreeTextRootLeaf;
		private static string advTreeTextRootSub;
		private static string advTreeTextRootSubPage1Leaf;
		private static string advTreeTextRootSubPage2Leaf;
		private static string myAspectName;

		/// <summary>
		/// Set by Initialize_Client and cleared by Destroy_Client; Initialize_Client must run
		/// before BuildTreeForAdvancedView, because PrepareForBuild passes this panel on and
		/// Initialize_DB throws on null.
		/// </summary>
		private Panel drawArea;

		/// <summary>
		/// Makes the string copy and AddLocalisation calls run once per process until Cleanup_DB
		/// clears it.
		/// </summary>
		private static bool localised = false;

		private static StringHolder _stringHolder;
		/// <summary>
		/// Reading creates the holder on demand, so a read after Cleanup_DB builds a fresh one.
		/// </summary>
		private static StringHolder stringHolder
		{
			get
			{
				if(_stringHolder == null)
				{
					_stringHolder = new StringHolder();
				}
				return _stringHolder;
			}
			set
			{
				// Only assigning null disposes the current holder; assigning another holder
				// replaces it without disposing it.
				if(value == null && _stringHolder != null)
				{
					_stringHolder.Dispose();
				}
				_stringHolder = value;
			}
		}

		internal DB_TutorialInfoCentre(HAdapter adapter_)
			:
			base(SGraphicsCaste.InfoCentre_Name, adapter_, SGraphicsCaste.CasteName)
		{
			// The check runs after the base constructor has already received adapter_.
			if(adapter_ == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("adapter");
			}

			string l_myCaste = SGraphicsCaste.CasteName;

			string l_myAspect = SGraphicsCaste.InfoCentre_Name;

			// The aspect-name key has only caste and aspect parts; the other five keys add a node
			// name.
			if(aspectNameKey == null)
			{
				aspectNameKey = Localisations.NewILocalisationKey(l_myCaste, l_myAspect);
			}

			if(stdTreeTextRootLeafKey == null)
			{
				stdTreeTextRootLeafKey = Localisations.NewILocalisationKey(l_myCaste, l_myAspect, STD_NAME_ROOT_LEAF);
			}

			if(advTreeTextRootLeafKey == null)
			{
				advTreeTextRootLeafKey = Localisations.NewILocalisationKey(l_myCaste, l_myAspect, ADV_NAME_ROOT_LEAF);
			}

			if(advTreeTextRootSubKey == null)
			{
				advTreeTextRootSubKey = Localisations.NewILocalisationKey(l_myCaste, l_myAspect, ADV_NAME_ROOT_SUB);
			}

			if(advTreeTextRootSubPage1LeafKey == null)
			{
				advTreeTextRootSubPage1LeafKey = Localisations.NewILocalisationKey(l_myCaste, l_myAspect, ADV_NAME_ROOT_SUB_PAGE1_LEAF);
			}

			if(advTreeTextRootSubPage2LeafKey == null)
			{
				advTreeTextRootSubPage2LeafKey = Localisations.NewILocalisationKey(l_myCaste, l_myAspect, ADV_NAME_ROOT_SUB_PAGE2_LEAF);
			}
		}


		public static void Check(HAdapter adapter)
		{
			if(adapter == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("adapter");
			}

			// The as-cast gives null when SAdapter is not an SGraphicsAdapter, which is then
			// reported as a null object.
			SGraphicsAdapter sGraphicsAdapter = adapter.SAdapter as SGraphicsAdapter;
			if(sGraphicsAdapter == null)
			{
				LogMessages.ReportNullObjectAndThrowException("sGraphicsAdapter");
			}

			try
			{
				// A null AspectList skips registration silently and does not raise an error.
				if(sGraphicsAdapter.UsabilityInfoCentre.VisibleToAnyone && adapter.AspectList != null)
				{
					DB_TutorialInfoCentre dB_TutorialInfoCentre = new DB_TutorialInfoCentre(adapter);

					//do not presume there will be an SAspect ever.
					dB_TutorialInfoCentre.SAspect = null;

					adapter.AspectList.Add(dB_TutorialInfoCentre);
				}
			}
			catch(Exception e)
			{
				// Any failure, including one from the constructor or the list add, is logged and
				// rethrown through LogMessages.
				LogMessages.ReportExceptionAndThrowException(e);
			}
		}

		public override void Destroy()
		{
			//do nothing
		}

		/// <summary>
		/// Clears keys and controller but not the strings or localised, so if Cleanup_DB is not
		/// also called, Initialize_Client will not register text against the rebuilt keys.
		/// </summary>
		public static void Cleanup()
		{
			aspectNameKey = null;
			stdTreeTextRootLeafKey = null;
			advTreeTextRootLeafKey = null;
			advTreeTextRootSubKey = null;
			advTreeTextRootSubPage1LeafKey = null;
			advTreeTextRootSubPage2LeafKey = null;
			myDBTutorialInfoCentreStdController = null;
		}

		public override sealed void Initialize_Client(Panel plugInPanel)
		{
			if(plugInPanel == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("plugInPanel");
			}
			drawArea = plugInPanel;

			if(!localised)
			{
				IDBForm iDBForm = DBUI.IDBForm;

				// Advanced texts reuse the standard labels; for a menu label "Info" the sub text
				// becomes "Sub.Info".
				myAspectName = stringHolder.lblstrBannerText.Text;
				stdBannerTextRootLeaf = stringHolder.lblstrBannerText.Text;
				stdTreeTextRootLeaf = stringHolder.lblstrMenuName.Text;
				advBannerTextRootLeaf = stringHolder.lblstrBannerText.Text;
				advTreeTextRootLeaf = stringHolder.lblstrMenuName.Text;
				advTreeTextRootSub = "Sub." + advTreeTextRootLeaf;
				advTreeTextRootSubPage1Leaf = stringHolder.lblstrMenuPage1Name.Text;
				advTreeTextRootSubPage2Leaf = stringHolder.lblstrMenuPage2Name.Text;

				// The aspect-name key is given the menu name, not the banner text.
				iDBForm.AddLocalisation(aspectNameKey, stdTreeTextRootLeaf); // This to make the first dashboard banner show good English!!

				iDBForm.AddLocalisation(stdTreeTextRootLeafKey, stdTreeTextRootLeaf);
				iDBForm.AddLocalisation(advTreeTextRootLeafKey, advTreeTextRootLeaf);
				iDBForm.AddLocalisation(advTreeTextRootSubKey, advTreeTextRootSub);
				iDBForm.AddLocalisation(advTreeTextRootSubPage1LeafKey, advTreeTextRootSubPage1Leaf);
				iDBForm.AddLocalisation(advTreeTextRootSubPage2LeafKey, advTreeTextRootSubPage2Leaf);


				localised = true;
			}
		}

		/// <summary>
		/// Releases only the controller's references; the shared GUI_Std stays in memory until
		/// Cleanup_DB disposes it.
		/// </summary>
		public override sealed void Destroy_Client()
		{
			if(myDBTutorialInfoCentreStdController != null)
			{
				myDBTutorialInfoCentreStdController.Destroy_DB();
			}
			drawArea = null;
		}

		public static void Cleanup_DB()
		{
			if(localised)
			{
				myAspectName = null;
				stdBannerTextRootLeaf = null;
				stdTreeTextRootLeaf = null;
				advBannerTextRootLeaf = null;
				advTreeTextRootLeaf = null;
				advTreeTextRootSub = null;
				advTreeTextRootSubPage1Leaf = null;
				advTreeTextRootSubPage2Leaf = null;

				localised = false;
			}

			// Assigning null through the property disposes the holder.
			stringHolder = null;
			DB_TutorialInfoCentreStdControl.Cleanup_DB();
		}

		public override void BuildTreeForAdvancedView(IDBTreeNodeRoot aspectRoot)
		{
			// Runs outside the try, so its null-argument exceptions are not wrapped and do not
			// hide aspectRoot.
			PrepareForBuild();

			try
			{
				// If the menu icon's background is not a Bitmap, b is null and GetHicon throws,
				// which the catch below handles.
				Bitmap b = stringHolder.pbMenuIcon.BackgroundImage as Bitmap;
				IntPtr hbitmap = b.GetHicon();
				Icon i = Icon.FromHandle(hbitmap);	//this may throw

				IDBTreeNodeLeaf std;
				// The leaf is bound to the shared controller and carries the banner text, banner
				// image and standard help file name.
				std = aspectRoot.Add(STD_NAME_ROOT_LEAF, true, HideFromUI.No, stdTreeTextRootLeaf, null, STD_NAME_ROOT_LEAF, true, myDBTutorialInfoCentreStdController, stdBannerTextRootLeaf, stringHolder.pbBannerImage.BackgroundImage, null, STD_HELP_FILE_NAME, false);
				std.Visible = true;
			}
			catch(Exception e)
			{
				// On failure the whole aspect root is hidden, the error logged, and an
				// ApplicationException thrown with the original as inner exception.
				aspectRoot.Visible = false;
				string s = "Building the tree failed";
				LogMessages.Exception(e, s);
				throw new ApplicationException(s, e);
			}
		}

		/// <summary>
		/// The controller is created once but re-initialised on every call, so the holder, panel
		/// and aspect of the most recent build replace the earlier ones.
		/// </summary>
		private void PrepareForBuild()
		{
			if(myDBTutorialInfoCentreStdController == null)
			{
				myDBTutorialInfoCentreStdController = new DB_TutorialInfoCentreStdControl(MAIN_FORM);
			}

			myDBTutorialInfoCentreStdController.Initialize_DB(stringHolder, drawArea, this);
		}
	}

	/// <summary>
	/// Serves the tree leaf: Initialize_DB must run before Show, which adds the one GUI_Std to the
	/// stored panel.
	/// </summary>
	sealed internal class DB_TutorialInfoCentreStdControl : DBControls
	{
		StringHolder stringHolder = null;
		Panel drawArea = null;
		IDBAspect iDBAspect = null;
		/// <summary>
		/// Static, so one GUI_Std is shared by every controller and outlives Destroy_DB.
		/// </summary>
		private static GUI_Std mainForm = null;

		internal DB_TutorialInfoCentreStdControl(string name)
			:
			base(name)
		{
			/* nop */
		}

		/// <summary>
		/// Each argument is checked before any is stored, so a failing call leaves the previous
		/// references in place.
		/// </summary>
		internal void Initialize_DB(StringHolder stringHolder, Panel drawArea, IDBAspect iDBAspect)
		{
			// Defend against null arguments.
			if(stringHolder == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("stringHolder");
			}
			if(drawArea == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("drawArea");
			}
			if(iDBAspect == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("iDBAspect");
			}

			this.stringHolder = stringHolder;
			this.drawArea = drawArea;
			this.iDBAspect = iDBAspect;
		}

		public void Destroy_DB()
		{
			stringHolder = null;
			drawArea = null;
			iDBAspect = null;
		}

		/// <summary>
		/// Disposes the shared GUI and nulls it so the next Show builds and adds a new one.
		/// </summary>
		internal static void  Cleanup_DB()
		{
			if(mainForm != null)
			{
				mainForm.Dispose();
				mainForm = null;
			}
		}

		/// <summary>
		/// Only the first Show uses drawArea; later calls reuse the existing GUI even if
		/// Initialize_DB has since supplied another panel.
		/// </summary>
		public override void Show(IDBTreeNodeLeaf nodeToShow)
		{
			if(mainForm == null)
			{
				mainForm = new GUI_Std(stringHolder);
				this.drawArea.Controls.Add(mainForm);
			}

			mainForm.Show(nodeToShow);
		}

		/// <summary>
		/// Before the first Show there is no GUI, so hiding does nothing.
		/// </summary>
		public override void Hide(IDBTreeNodeLeaf nodeToHide)
		{
			if(mainForm != null)
			{
				mainForm.Hide(nodeToHide);
			}
		}

		/// <summary>
		/// The node argument is ignored; defaults apply to the whole shared GUI, and nothing
		/// happens before the first Show.
		/// </summary>
		public override void SetDefaults(IDBTreeNodeLeaf n)
		{
			if(mainForm != null)
			{
				mainForm.SetDefaults();
			}
		}
	}

	/// <summary>
	/// Summary description for StringHolder.
	/// </summary>
	internal class StringHolder : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Each label and picture box gets its text or image from the control's resources in
		/// InitializeComponent, which is how localised strings reach the aspect.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBoxAspectStrings;
		internal System.Windows.Forms.Label lblstrBannerText;
		internal System.Windows.Forms.Label lblstrMenuName;
		internal System.Windows.Forms.PictureBox pbBannerImage;
		internal System.Windows.Forms.Label lblstrMenuPage1Name;
		internal System.Windows.Forms.Label lblstrMenuPage2Name;
		internal System.Windows.Forms.PictureBox pbMenuIcon;
		internal System.Windows.Forms.GroupBox groupBoxToolTipStrings;
		internal System.Windows.Forms.Label lblstrToolTip;
		internal System.Windows.Forms.Label lblstrChipSet;
		internal System.Windows.Forms.Label lblstrDeviceID;
		internal System.Windows.Forms.Label lblstrDesktopArea;
		internal System.Windows.Forms.Label lblstrColourDepth;
		internal System.Windows.Forms.Label lblstrRefreshRate;
		internal System.Windows.Forms.Label lblstrRotation;
		internal System.Windows.Forms.Label lblstrbpp;
		internal System.Windows.Forms.Label lblstrHz;
		internal System.Windows.Forms.Label lbstrDriverversion;
		internal System.Windows.Forms.Label lbstrBusType;
		internal System.Windows.Forms.Label lblstrMemoryType;
		internal System.Windows.Forms.Label lblstrMemorySize;
		internal System.Windows.Forms.Label lblstrSubVendorID;
		internal System.Windows.Forms.Label lblstrBIOSVersion;
		internal System.Windows.Forms.Label lblstrBIOSDate;
		internal System.Windows.Forms.Label lblstrBIOSPartNum;
		internal System.Windows.Forms.Label lblstrDriverVersion;
		internal System.Windows.Forms.Label lblstrCatalystVersion;
		internal System.Windows.Forms.Label lblstrDriverPackageVersion;

		/// <summary>
		/// Designer container; it is disposed only when Dispose runs with disposing true.
		/// </summary>
		private System.ComponentModel.Container components = null;


		internal StringHolder()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child controls are disposed by the base UserControl call; this method adds disposal
			// of the designer container only.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
			this.groupBoxAspectStrings = new System.Windows.Forms.GroupBox();
			this.lblstrMenuPage2Name = new System.Windows.Forms.Label();
			this.lblstrMenuPage1Name = new System.Windows.Forms.Label();
			this.pbMenuIcon = new System.Windows.Forms.PictureBox();
			this.lblstrBannerText = new System.Windows.Forms.Label();
			this.lblstrMenuName = new System.Windows.Forms.Label();
			this.pbBannerImage = new System.Windows.Forms.PictureBox();
			this.groupBoxToolTipStrings = new System.Windows.Forms.GroupBox();
			this.lblstrToolTip = new System.Windows.Forms.Label();
			this.lblstrChipSet = new System.Windows.Forms.Label();
			this.lblstrDeviceID = new System.Windows.Forms.Label();
			this.lblstrDesktopArea = new System.Windows.Forms.Label();
			this.lblstrColourDepth = new System.Windows.Forms.Label();
			this.lblstrRefreshRate = new System.Windows.Forms.Label();
			this.lblstrRotation = new System.Windows.Forms.Label();
			this.lblstrbpp = new System.Windows.Forms.Label();
			this.lblstrHz = new System.Windows.Forms.Label();
			this.lbstrDriverversion = new System.Windows.Forms.Label();
			this.lbstrBusType = new System.Windows.Forms.Label();
			this.lblstrMemoryType = new System.Windows.Forms.Label();
			this.lblstrMemorySize = new System.Windows.Forms.Label();
			this.lblstrSubVendorID = new System.Windows.Forms.Label();
			this.lblstrBIOSVersion = new System.Windows.Forms.Label();
			this.lblstrBIOSDate = new System.Windows.Forms.Label();
			this.lblstrBIOSPartNum = new System.Windows.Forms.Label();
			this.lblstrDriverVersion = new System.Windows.Forms.Label();
			this.lblstrCatalystVersion = new System.Windows.Forms.Label();
			this.lblstrDriverPackageVersion = new System.Windows.Forms.Label();

			this.groupBoxAspectStrings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbMenuIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbBannerImage)).BeginInit();
			this.groupBoxToolTipStrings.SuspendLayout();
			this.SuspendLayout();
			//
			// groupBoxAspectStrings
			//
			this.groupBoxAspectStrings.Controls.Add(this.lblstrMenuPage2Name);
			this.groupBoxAspectStrings.Controls.Add(this.lblstrMenuPage1Name);
			this.groupBoxAspectStrings.Controls.Add(this.pbMenuIcon);
			this.groupBoxAspectStrings.Controls.Add(this.lblstrBannerText);
			this.groupBoxAspectStrings.Controls.Add(this.lblstrMenuName);
			this.groupBoxAspectStrings.Controls.Add(this.pbBannerImage);
            resources.ApplyResources(this.groupBoxAspectStrings, "groupBoxAspectStrings");
			this.groupBoxAspectStrings.Name = "groupBoxAspectStrings";
			this.groupBoxAspectStrings.TabStop = false;
			//
			// lblstrMenuPage2Name
			//
            resources.ApplyResources(this.lblstrMenuPage2Name, "lblstrMenuPage2Name");
			this.lblstrMenuPage2Name.Name = "lblstrMenuPage2Name";
			//
			// lblstrMenuPage1Name
			//
            resources.ApplyResources(this.lblstrMenuPage1Name, "lblstrMenuPage1Name");
			this.lblstrMenuPage1Name.Name = "lblstrMenuPage1Name";
			//
			// pbMenuIcon
			//
			resources.ApplyResources(this.pbMenuIcon, "pbMenuIcon");
			this.pbMenuIcon.Name = "pbMenuIcon";
			this.pbMenuIcon.TabStop = false;
			//
			// lblstrBannerText
			//
            resources.ApplyResources(this.lblstrBannerText, "lblstrBannerText");
			this.lblstrBannerText.Name = "lblstrBannerText";
			//
			// lblstrMenuName
			//
            resources.ApplyResources(this.lblstrMenuName, "lblstrMenuName");
			this.lblstrMenuName.Name = "lblstrMenuName";
			//
			// pbBannerImage
			//
			resources.ApplyResources(this.pbBannerImage, "pbBannerImage");
			this.pbBannerImage.Name = "pbBannerImage";
			this.pbBannerImage.TabStop = false;
			//
			// groupBoxToolTipStrings
			//
			this.groupBoxToolTipStrings.Controls.Add(this.lblstrToolTip);
            resources.ApplyResources(this.groupBoxToolTipStrings, "groupBoxToolTipStrings");
			this.groupBoxToolTipStrings.Name = "groupBoxToolTipStrings";
			this.groupBoxToolTipStrings.TabStop = false;
			//
			// lblstrToolTip
			//
            resources.ApplyResources(this.lblstrToolTip, "lblstrToolTip");
			this.lblstrToolTip.Name = "lblstrToolTip";
			//
			// lblstrChipSet
			//
            resources.ApplyResources(this.lblstrChipSet, "lblstrChipSet");
			this.lblstrChipSet.Name = "lblstrChipSet";
			//
			// lblstrDeviceID
			//
            resources.ApplyResources(this.lblstrDeviceID, "lblstrDeviceID");
			this.lblstrDeviceID.Name = "lblstrDeviceID";
			//
			// lblstrDesktopArea
			//
            resources.ApplyResources(this.lblstrDesktopArea, "lblstrDesktopArea");
			this.lblstrDesktopArea.Name = "lblstrDesktopArea";
			//
			// lblstrColourDepth
			//
            resources.ApplyResources(this.lblstrColourDepth, "lblstrColourDepth");
			this.lblstrColourDepth.Name = "lblstrColourDepth";
			//
			// lblstrRefreshRate
			//
            resources.ApplyResources(this.lblstrRefreshRate, "lblstrRefreshRate");
			this.lblstrRefreshRate.Name = "lblstrRefreshRate";
			//
			// lblstrRotation
			//
            resources.ApplyResources(this.lblstrRotation, "lblstrRotation");
			this.lblstrRotation.Name = "lblstrRotation";
			//
			// lblstrbpp
			//
            resources.ApplyResources(this.lblstrbpp, "lblstrbpp");
			this.lblstrbpp.Name = "lblstrbpp";
			//
			// lblstrHz
			//
            resources.ApplyResources(this.lblstrHz, "lblstrHz");
			this.lblstrHz.Name = "lblstrHz";
			//
			// lbstrDriverversion
			//
            resources.ApplyResources(this.lbstrDriverversion, "lbstrDriverversion");
			this.lbstrDriverversion.Name = "lbstrDriverversion";
			//
			// lbstrBusType
			//
            resources.ApplyResources(this.lbstrBusType, "lbstrBusType");
			this.lbstrBusType.Name = "lbstrBusType";
			//
			// lblstrMemoryType
			//
            resources.ApplyResources(this.lblstrMemoryType, "lblstrMemoryType");
			this.lblstrMemoryType.Name = "lblstrMemoryType";
			//
			// lblstrMemorySize
			//
            resources.ApplyResources(this.lblstrMemorySize, "lblstrMemorySize");
			this.lblstrMemorySize.Name = "lblstrMemorySize";
			//
			// lblstrSubVendorID
			//
            resources.ApplyResources(this.lblstrSubVendorID, "lblstrSubVendorID");
			this.lblstrSubVendorID.Name = "lblstrSubVendorID";
			//
			// lblstrBIOSVersion
			//
            resources.ApplyResources(this.lblstrBIOSVersion, "lblstrBIOSVersion");
			this.lblstrBIOSVersion.Name = "lblstrBIOSVersion";
			//
			// lblstrBIOSDate
			//
            resources.ApplyResources(this.lblstrBIOSDate, "lblstrBIOSDate");
			this.lblstrBIOSDate.Name = "lblstrBIOSDate";
			//
			// lblstrBIOSPartNum
			//
            resources.ApplyResources(this.lblstrBIOSPartNum, "lblstrBIOSPartNum");
			this.lblstrBIOSPartNum.Name = "lblstrBIOSPartNum";
			//
			// lblstrDriverVersion
			//
            resources.ApplyResources(this.lblstrDriverVersion, "lblstrDriverVersion");
			this.lblstrDriverVersion.Name = "lblstrDriverVersion";
			//
			// lblstrCatalystVersion
			//
            resources.ApplyResources(this.lblstrCatalystVersion, "lblstrCatalystVersion");
			this.lblstrCatalystVersion.Name = "lblstrCatalystVersion";
			//
			// lblstrDriverPackageVersion
			//
            resources.ApplyResources(this.lblstrDriverPackageVersion, "lblstrDriverPackageVersion");
			this.lblstrDriverPackageVersion.Name = "lblstrDriverPackageVersion";

			this.Controls.Add(this.lblstrDriverPackageVersion);
			this.Controls.Add(this.lblstrCatalystVersion);
			this.Controls.Add(this.lblstrDriverVersion);
			this.Controls.Add(this.lblstrBIOSPartNum);
			this.Controls.Add(this.lblstrBIOSDate);
			this.Controls.Add(this.lblstrBIOSVersion);
			this.Controls.Add(this.lblstrSubVendorID);
			this.Controls.Add(this.lblstrMemorySize);
			this.Controls.Add(this.lblstrMemoryType);
			this.Controls.Add(this.lbstrBusType);
			this.Controls.Add(this.lbstrDriverversion);
			this.Controls.Add(this.lblstrHz);
			this.Controls.Add(this.lblstrbpp);
			this.Controls.Add(this.lblstrRotation);
			this.Controls.Add(this.lblstrRefreshRate);
			this.Controls.Add(this.lblstrColourDepth);
			this.Controls.Add(this.lblstrDesktopArea);
			this.Controls.Add(this.lblstrDeviceID);
			this.Controls.Add(this.lblstrChipSet);
			this.Controls.Add(this.groupBoxToolTipStrings);
			this.Controls.Add(this.groupBoxAspectStrings);
			resources.ApplyResources(this, "$this");
			this.Name = "StringHolder";
			this.groupBoxAspectStrings.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbMenuIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbBannerImage)).EndInit();
			this.groupBoxToolTipStrings.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
