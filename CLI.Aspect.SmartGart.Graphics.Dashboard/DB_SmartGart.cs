/*
 * Registers a SmartGart dashboard aspect with the host adapter and supplies its root node in the
 * advanced tree. Check looks up the SSmartGart service aspect and, if it is visible, constructs a
 * DB_SmartGart and adds it to the adapter. The constructor creates two static localisation keys
 * once; these are shared by every instance until Cleanup clears them. Initialize_Client stores the
 * plug-in panel and resolves the banner and menu texts from a StringHolder.
 * BuildTreeForAdvancedView then lazily creates the holder and controller and adds one leaf that
 * carries the icon, texts and controller. Destroy_Client releases all of these.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.SmartGart.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;


namespace VELVIVEX.CLI.Aspect.SmartGart.Graphics.Dashboard
{
	/// <summary>
	/// Maintains all the information about SmartGart for the tree 
	/// and GUI.  Also handles the menu/panel selection when the
	/// SmartGart category is selected.
	/// </summary>
	public sealed class DB_SmartGart : DBAspect
	{
		/// <summary>
		/// Passed as the help identifier of the root leaf built in BuildTreeForAdvancedView.
		/// </summary>
		private const string SmartGartHelp = "mre1149860148454";
		private const string MainForm = "Main Form";
		/// <summary>
		/// Used as the leaf's name and tag, and as the last part of the tree-text localisation key
		/// path.
		/// </summary>
		private const string ADVNameRootLeaf = "ADV: SmartGart (root)";
		/// <summary>
		/// Static so the keys are built only on the first construction; Cleanup resets them so a
		/// restarted plug-in creates new ones.
		/// </summary>
		private static ILocalisationKey ADVTreeTextRootLeafKey;
		private static ILocalisationKey AspectNameKey;
		private string ADVBannerTextRootLeaf = null;
		private string ADVTreeTextRootLeaf = null;
		private StringHolder stringHolder = null;
		private System.Windows.Forms.Panel DrawArea = null;
		private DB_SmartGartControl MyDBControlMainController = null;

		/// <summary>
		/// Creates the aspect and adds it to the adapter when it is visible
		/// </summary>
		/// <exception cref='ArgumentNullException'>
		/// adapter is a null reference
		/// </exception>
		public static void Check(HAdapter adapter)
		{
			if (adapter == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("adapter");
			}

			try
			{
				// The `as` cast yields null when the aspect is absent or of another type, and then
				// nothing is added to the list.
				SSmartGart sSmartGart = adapter.SAdapter.IAdapter.GetSAspect(SSmartGart.AspectName) as SSmartGart;
				if (sSmartGart != null)
				{
					// Only the PRIRETIA visibility flag decides whether the aspect is created.
					if (sSmartGart.VisibleToPRIRETIA == true) // regardless of Dashboard visibility
					{
						DB_SmartGart MyThis = new DB_SmartGart(adapter, sSmartGart);
						adapter.AspectList.Add(MyThis);
					}
				}
			}
			catch (Exception exception)
			{
				// Any failure, including the constructor's ArgumentNullException, is logged and
				// rethrown wrapped in an ApplicationException.
				string m = "Constructor failed";
				LogMessages.Exception(exception, m);
				throw new ApplicationException(m, exception);
			}
		}

		/// <summary>
		/// Default destructor
		/// </summary>
		public override void Destroy()
		{
		}

		/// <summary>
		/// Cleanup the Localisation Keys
		/// <remarks>
		/// This is used in case we re-start the PlugIn again
		/// </remarks>
		/// </summary>
		public static void Cleanup()
		{
			ADVTreeTextRootLeafKey = null;
			AspectNameKey = null;
		}

		internal DB_SmartGart(HAdapter adapter_, SSmartGart sSmartGart_)
			: base(SSmartGart.AspectName, adapter_, SGraphicsCaste.CasteName)
		{
			if (sSmartGart_ == null)
			{
				LogMessages.LogError("Null Parameters: ");
				throw new ArgumentNullException("Null Parameters: ");
			}

			SAspect = sSmartGart_;

			string caste = SGraphicsCaste.CasteName;
			string aspect = SSmartGart.AspectName;
			// Only the first instance after start-up or Cleanup builds the keys; later instances
			// reuse them.
			if (ADVTreeTextRootLeafKey == null)
			{
				ADVTreeTextRootLeafKey = Localisations.NewILocalisationKey(new string[] {caste, aspect, ADVNameRootLeaf} );
			}
			if (AspectNameKey == null)
			{
				AspectNameKey = Localisations.NewILocalisationKey(new string[] {caste, aspect});
			}
		}

		/// <summary>
		/// Bootstrap
		/// </summary>
		/// <exception cref='ArgumentNullException'>
		/// plugInPanel_ is a null reference
		/// </exception>
		public override void Initialize_Client(Panel plugInPanel_)
		{
			if (plugInPanel_ == null)
			{
				LogMessages.LogError("Null Parameters: ");
				throw new ArgumentNullException("Null Parameters: ");
			}

			string menuName = null;
			string bannerText = null;
			DrawArea = plugInPanel_;
			stringHolder = new StringHolder();

			try
			{
				bannerText = stringHolder.lblstrBannerText.Text;
				Bitmap bm = (stringHolder.imageList.Images[0] as Bitmap);
				System.Drawing.Icon.FromHandle(bm.GetHicon());

				menuName = stringHolder.lblstrMenuName.Text;

				bool haveBanner = false;
				bool haveMenuName = false;
				// Fallback rules: with banner "X" and menu "", both become "X"; with banner "" and
				// menu "Y", both become "Y"; if both are empty, both are re-read from the banner
				// label.
				if ((bannerText != null) && (!string.Equals(bannerText, string.Empty)))
				{
					haveBanner = true;
				}
				if ((menuName != null) && (!string.Equals(menuName, string.Empty)))
				{
					haveMenuName = true;
				}

				if (haveBanner && (!haveMenuName))
				{
					menuName = bannerText;
				}
				if (!haveBanner)
				{
					if (haveMenuName)
					{
						bannerText = menuName;
					}
				}
				if ((!haveBanner) && (!haveMenuName))
				{
					menuName = bannerText = stringHolder.lblstrBannerText.Text;
				}

				// The banner text is only shown by tree nodes when Generations.Version is below 2.
				ADVBannerTextRootLeaf = bannerText;
				ADVTreeTextRootLeaf = menuName;

				IDBForm dbf = DBUI.IDBForm;
				// Both keys map to the menu text, so the tree label and the aspect name read the
				// same.
				dbf.AddLocalisation(ADVTreeTextRootLeafKey, ADVTreeTextRootLeaf);
				dbf.AddLocalisation(AspectNameKey, ADVTreeTextRootLeaf);
			}
			catch (Exception exception)
			{
				// Errors are logged and swallowed here, which can leave the text fields null for
				// the tree build.
				LogMessages.Exception(exception);
			}
		}

		/// <summary>
		/// Bootstrap
		/// </summary>
		public override void Destroy_Client()
		{
			// Controller
			if (MyDBControlMainController != null)
			{
				// The controller disposes its form before the reference is dropped.
				MyDBControlMainController.Destroy_DB();
				MyDBControlMainController = null;
			}

			if (stringHolder != null)
			{
				stringHolder.Dispose();
				stringHolder = null;
			}

			DrawArea = null;
			ADVBannerTextRootLeaf = null;
			ADVTreeTextRootLeaf = null;
		}

		public static void Cleanup_DB()
		{
			DB_SmartGartControl.Cleanup_DB();
		}

		/// <summary>
		/// Advanced View
		/// </summary>
		public override void BuildTreeForAdvancedView(IDBTreeNodeRoot aspectRoot_)
		{
			// PrepareForBuild runs outside the try block, so its exceptions propagate without the
			// node being hidden.
			PrepareForBuild();
			try
			{
				Bitmap bm = (stringHolder.imageList.Images[0] as Bitmap);
				// White pixels become transparent before the bitmap is converted to the node icon.
				bm.MakeTransparent(System.Drawing.Color.White);
				System.Drawing.Icon ic = System.Drawing.Icon.FromHandle(bm.GetHicon());

				(aspectRoot_.Add(
					ADVNameRootLeaf,
					true,
					HideFromUI.NO,
					ADVTreeTextRootLeaf,
					ic,
					ADVNameRootLeaf,
					false,
					MyDBControlMainController, 
					Generations.Version >= 2 ? ADVTreeTextRootLeaf : ADVBannerTextRootLeaf, 
					null,
					stringHolder.pbBannerImage.Image,
					SmartGartHelp,
					false) as IDBTreeNode).Visible = true;
			}
			catch (Exception exception)
			{
				(aspectRoot_ as IDBTreeNode).Visible = false;
				// After the aspect root has been hidden, the failure is logged and rethrown
				// wrapped in an ApplicationException.
				string m = "Building the tree failed";
				LogMessages.Exception(exception, m);
				throw new ApplicationException(m, exception);
			}
		}

		private void PrepareForBuild()
		{
			if (stringHolder == null)
			{
				stringHolder = new StringHolder();
			}
			if (MyDBControlMainController == null)
			{
				// The controller's constructor rejects a null DrawArea, so Initialize_Client must
				// have stored the panel before the first build.
				MyDBControlMainController = new DB_SmartGartControl(
					MainForm,
					stringHolder,
					DrawArea,
					this); 
			}
		}

		/// <summary>
		/// Smart Enumeration
		/// </summary>
		private enum PRIRETIASmartEnum
		{
			NONE,
			NOT_INSTALLED,
			NOT_RUNNING,
			RUNNING
		}
	}
}
