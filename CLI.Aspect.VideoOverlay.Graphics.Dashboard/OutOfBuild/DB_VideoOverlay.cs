/*
 * Registers the video overlay aspect with the dashboard, builds its tree of settings pages, and
 * supplies localised text for those pages and for the overlay hotkeys. Check comes first: it asks
 * the graphics adapter whether the aspect is available for the current shell, then creates an
 * instance, records which features are visible and adds it to the adapter's aspect list.
 * Initialize_DB reads menu and hotkey texts from a shared StringHolder and registers the hotkey
 * localisations. BuildTreeForAdvancedView then creates the three page controllers and adds a sub
 * node with standard, overlay and theater mode leaves. Destroy_DB drops per-instance state, while
 * the static Cleanup_DB disposes the StringHolder and each controller type's shared form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.VideoOverlay.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.VideoOverlay.Graphics.Dashboard
{
	public sealed class DB_VideoOverlay : DBAspects
	{
		private const string menuName = "Video";

		private const string standardName = "Standard";

		private const string MAIN_FORM = "Main Form";

		/// <summary>
		/// Static, and overwritten by every constructor call, so the latest instance's caste name
		/// is used for any localisation key built afterwards.
		/// </summary>
		private static string casteName;

		private static string aspectName;

		/// <summary>
		/// The tree methods pass these same strings as literals, so changing a constant here does
		/// not change the node IDs or page paths.
		/// </summary>
		private const string STD_NAME_ROOT_LEAF = "ST:VideoOverlay";

		private const string ADV_NAME_ROOT_LEAF = "ADV";

		private const string ADV_NAME_ROOT_SUB = "ADV:VideoOverlay";

		private const string ADV_NAME_ROOT_SUB_OVL_LEAF = "ADV: MMVideo Overlay (root.sub.leaf)";

		private const string ADV_NAME_ROOT_SUB_STD_LEAF = "ADV: MMVideo Standard (root.sub.leaf)";

		private const string ADV_NAME_ROOT_SUB_OTM_LEAF = "ADV: MMVideo Theater Mode (root.sub.leaf)";

		private const string tmPath = "VideoOverlay_Theater_Mode";

		private const string ovPath = "VideoOverlay_VIDEOVISION";

		private const string stPath = "VideoOverlay_Standard_Settings";

		private Panel drawArea;

		private SVideoOverlay sVideoOverlay;

		private string bannerText;

		private string advBannerTextRootLeaf;

		private string advTreeTextRootLeaf;

		private string advTreeTextRootSub;

		private DB_StandardController dbStandardController;

		private DB_OverlayController dbOverlayController;

		private DB_TheaterModeController dbTheaterModeController;

		private Image menuNodeImage;

		private Image nodeImage;

		private Image bannerImage;

		private static ILocalisationKey mnKey;

		private static ILocalisationKey ovKey;

		private static ILocalisationKey tmKey;

		private static ILocalisationKey stKey;

		/// <summary>
		/// Shared by every instance and by other code in the assembly. Whichever method needs it
		/// first creates it. Only Cleanup_DB disposes it and sets it back to null.
		/// </summary>
		internal static StringHolder stringHolder;

		private static ILocalisationKey hkVideoNameKey;

		/// <summary>
		/// These stay empty until GetMenuNames runs. If the tree is built before Initialize_DB, the
		/// page keys are registered with empty text.
		/// </summary>
		private string mnName = "";

		private string stName = "";

		private string ovName = "";

		private string tmName = "";

		/// <summary>
		/// The hotkey keys are built only while null, so later instances reuse keys made with the
		/// first caste name. Destroy does not clear them.
		/// </summary>
		private static ILocalisationKey hkDecOverlayBrightnessKey;

		private static ILocalisationKey hkIncOverlayBrightnessKey;

		private static ILocalisationKey hkDecOverlayContrastKey;

		private static ILocalisationKey hkIncOverlayContrastKey;

		private static ILocalisationKey hkDecOverlayGammaKey;

		private static ILocalisationKey hkIncOverlayGammaKey;

		private static ILocalisationKey hkDecOverlaySaturationKey;

		private static ILocalisationKey hkIncOverlaySaturationKey;

		private static ILocalisationKey hkDecOverlayHueKey;

		private static ILocalisationKey hkIncOverlayHueKey;

		private static ILocalisationKey hkOverlayDefaultKey;

		private string hkDecOverlayBrightnessText;

		private string hkIncOverlayBrightnessText;

		private string hkDecOverlayContrastText;

		private string hkIncOverlayContrastText;

		private string hkDecOverlayGammaText;

		private string hkIncOverlayGammaText;

		private string hkDecOverlayHueText;

		private string hkIncOverlayHueText;

		private string hkDecOverlaySaturationText;

		private string hkIncOverlaySaturationText;

		private string hkOverlayDefaultText;

		private string hkVideoNameText;

		/// <summary>
		/// Both flags start true. CheckAvailability overwrites them in Check before the instance is
		/// listed, and CreateAdvancedMenu uses them to decide whether each leaf is visible.
		/// </summary>
		private bool isOverlayAvailable = true;

		private bool isTheaterModeAvailable = true;

		/// <summary>
		/// The base receives the graphics caste name, while the keys below use the adapter caste's
		/// own name.
		/// </summary>
		internal DB_VideoOverlay(AdaptersI adapter, SVideoOverlay sVideoOverlay)
			: base("VideoOverlay", adapter, SGraphicsCaste.CasteName)
		{
			casteName = ((INamed)adapter.caste).name;
			aspectName = "VideoOverlay";
			this.sVideoOverlay = sVideoOverlay;
			// Each key has three parts: caste name, aspect name and hotkey label. For example,
			// {casteName, "VideoOverlay", "Increase Overlay Brightness"}.
			if (hkDecOverlayBrightnessKey == null)
			{
				string[] value = new string[3]
				{
					casteName,
					aspectName,
					"Decrease Overlay Brightness"
				};
				hkDecOverlayBrightnessKey = Services.NewILocalisationKey(value);
			}
			if (hkIncOverlayBrightnessKey == null)
			{
				string[] value = new string[3]
				{
					casteName,
					aspectName,
					"Increase Overlay Brightness"
				};
				hkIncOverlayBrightnessKey = Services.NewILocalisationKey(value);
			}
			if (hkDecOverlayContrastKey == null)
			{
				string[] value = new string[3]
				{
					casteName,
					aspectName,
					"Deccrease Overlay Contrast"
				};
				hkDecOverlayContrastKey = Services.NewILocalisationKey(value);
			}
			if (hkIncOverlayContrastKey == null)
			{
				string[] value = new string[3]
				{
					casteName,
					aspectName,
					"Increase Overlay Contrast"
				};
				hkIncOverlayContrastKey = Services.NewILocalisationKey(value);
			}
			if (hkDecOverlayGammaKey == null)
			{
				string[] value = new string[3]
				{
					casteName,
					aspectName,
					"Decrease Overlay Gamma"
				};
				hkDecOverlayGammaKey = Services.NewILocalisationKey(value);
			}
			if (hkIncOverlayGammaKey == null)
			{
				string[] value = new string[3]
				{
					casteName,
					aspectName,
					"Increase Overlay Gamma"
				};
				hkIncOverlayGammaKey = Services.NewILocalisationKey(value);
			}
			if (hkDecOverlayHueKey == null)
			{
				string[] value = new string[3]
				{
					casteName,
					aspectName,
					"Decrease Overlay Hue"
				};
				hkDecOverlayHueKey = Services.NewILocalisationKey(value);
			}
			if (hkIncOverlayHueKey == null)
			{
				string[] value = new string[3]
				{
					casteName,
					aspectName,
					"Increase Overlay Hue"
				};
				hkIncOverlayHueKey = Services.NewILocalisationKey(value);
			}
			if (hkDecOverlaySaturationKey == null)
			{
				string[] value = new string[3]
				{
					casteName,
					aspectName,
					"Decrease Overlay Saturation"
				};
				hkDecOverlaySaturationKey = Services.NewILocalisationKey(value);
			}
			if (hkIncOverlaySaturationKey == null)
			{
				string[] value = new string[3]
				{
					casteName,
					aspectName,
					"Increase Overlay Saturation"
				};
				hkIncOverlaySaturationKey = Services.NewILocalisationKey(value);
			}
			if (hkOverlayDefaultKey == null)
			{
				string[] value = new string[3]
				{
					casteName,
					aspectName,
					"Overlay Default"
				};
				hkOverlayDefaultKey = Services.NewILocalisationKey(value);
			}
			// The name key has only the caste and aspect parts, with no label.
			if (hkVideoNameKey == null)
			{
				string[] value = new string[2]
				{
					casteName,
					aspectName
				};
				hkVideoNameKey = Services.NewILocalisationKey(value);
			}
		}

		/// <summary>
		/// Returns without adding anything when the adapter is not a graphics adapter or reports
		/// the aspect as unavailable for Services.shellType. Any exception is logged and not
		/// rethrown, so a failure here only leaves the aspect out of the list.
		/// </summary>
		public static void Check(AdaptersI adapter)
		{
			try
			{
				IGraphicsAdapter graphicsAdapter = adapter.sAdapter.iAdapter as IGraphicsAdapter;
				if (graphicsAdapter == null || !graphicsAdapter.Available("VideoOverlay", Services.shellType))
				{
					return;
				}
				SAspect sAspect = adapter.sAdapter.iAdapter.GetSAspect("VideoOverlay");
				// If the returned aspect is not an SVideoOverlay, this cast gives null and
				// CheckAvailability throws. The catch below then logs the error, and no instance
				// is added.
				SVideoOverlay sAspect2 = sAspect as SVideoOverlay;
				if (sAspect != null && adapter.aspectList != null)
				{
					DB_VideoOverlay dB_VideoOverlay = new DB_VideoOverlay(adapter, sAspect2);
					// This must run before the tree is built, because CreateAdvancedMenu reads the
					// flags it sets.
					dB_VideoOverlay.CheckAvailability(sAspect);
					dB_VideoOverlay.sAspect = sAspect;
					adapter.aspectList.Add(dB_VideoOverlay);
				}
			}
			catch (Exception ex)
			{
				Services.LogError("DB_VideoOverlay Check failed :" + ex.Message);
			}
		}

		/// <summary>
		/// Must run before BuildTreeForAdvancedView. PrepareForBuild hands drawArea to the
		/// controllers, and the tree needs the names that GetMenuNames fills in.
		/// </summary>
		public override void Initialize_DB(Panel plugInPanel)
		{
			if (plugInPanel == null)
			{
				Services.LogError("Null Parameters: ");
				throw new ArgumentNullException("Null Parameters: ");
			}
			drawArea = plugInPanel;
			GetMenuNames();
			IDBForm iDBForm = DBUI.iDBForm;
			// All three banner and tree texts take the single banner text, so GetMenuNames has to
			// run first or they would be null.
			advBannerTextRootLeaf = bannerText;
			advTreeTextRootLeaf = bannerText;
			advTreeTextRootSub = bannerText;
			GetHotkeysNames();
			AddHotkeysKeys();
		}

		/// <summary>
		/// Calls each controller's Destroy_DB and then drops the references, so the next
		/// PrepareForBuild makes new controllers. The static shared forms and the StringHolder
		/// survive until Cleanup_DB.
		/// </summary>
		public override void Destroy_DB()
		{
			if (dbStandardController != null)
			{
				dbStandardController.Destroy_DB();
			}
			if (dbOverlayController != null)
			{
				dbOverlayController.Destroy_DB();
			}
			if (dbTheaterModeController != null)
			{
				dbTheaterModeController.Destroy_DB();
			}
			dbStandardController = null;
			dbOverlayController = null;
			dbTheaterModeController = null;
			drawArea = null;
			advBannerTextRootLeaf = null;
			advTreeTextRootLeaf = null;
			advTreeTextRootSub = null;
		}

		/// <summary>
		/// Static teardown for the whole aspect. It disposes the shared StringHolder and each
		/// controller type's shared form. A later GetMenuNames or tree build creates a new
		/// StringHolder.
		/// </summary>
		public static void Cleanup_DB()
		{
			if (stringHolder != null)
			{
				stringHolder.Dispose();
			}
			stringHolder = null;
			DB_StandardController.Cleanup_DB();
			DB_OverlayController.Cleanup_DB();
			DB_TheaterModeController.Cleanup_DB();
		}

		/// <summary>
		/// Order matters here: the controllers must exist before CreateAdvancedMenu attaches them
		/// to leaves. On any failure the root is hidden, the exception is reported, and it is
		/// rethrown wrapped in an ApplicationException.
		/// </summary>
		public override void BuildTreeForAdvancedView(IDBTreeNodeRoot aspectRoot)
		{
			try
			{
				PrepareForBuild();
				CreateAdvancedMenu(aspectRoot);
				CreateLocalizationKeys();
				AddLocalizationKeys();
			}
			catch (Exception ex)
			{
				aspectRoot.Visible = false;
				string text = "Building the tree failed";
				Services.Exception(ex, text);
				throw new ApplicationException(text, ex);
			}
		}

		/// <summary>
		/// Each controller is created once per instance and reused on later builds. All three get
		/// the same name and the panel stored by Initialize_DB.
		/// </summary>
		private void PrepareForBuild()
		{
			if (dbStandardController == null)
			{
				dbStandardController = new DB_StandardController("Main Form", drawArea, this);
			}
			if (dbOverlayController == null)
			{
				dbOverlayController = new DB_OverlayController("Main Form", drawArea, this);
			}
			if (dbTheaterModeController == null)
			{
				dbTheaterModeController = new DB_TheaterModeController("Main Form", drawArea, this);
			}
		}

		/// <summary>
		/// Clears only the four static page keys; the next tree build recreates them. The hotkey
		/// keys are kept.
		/// </summary>
		public override void Destroy()
		{
			DestroyLocalizationKeys();
		}

		/// <summary>
		/// Copies each hotkey's display text from the Text of a label on the shared StringHolder.
		/// </summary>
		private void GetHotkeysNames()
		{
			if (stringHolder == null)
			{
				stringHolder = new StringHolder();
			}
			hkDecOverlayBrightnessText = stringHolder.lblstrHKDB.Text;
			hkIncOverlayBrightnessText = stringHolder.lblstrHKIB.Text;
			hkDecOverlayContrastText = stringHolder.lblstrHKDC.Text;
			hkIncOverlayContrastText = stringHolder.lblstrHKIC.Text;
			hkDecOverlayGammaText = stringHolder.lblstrHKDG.Text;
			hkIncOverlayGammaText = stringHolder.lblstrHKIG.Text;
			hkDecOverlayHueText = stringHolder.lblstrHKDH.Text;
			hkIncOverlayHueText = stringHolder.lblstrHKIH.Text;
			hkIncOverlaySaturationText = stringHolder.lblstrHKIS.Text;
			hkDecOverlaySaturationText = stringHolder.lblstrHKDS.Text;
			hkOverlayDefaultText = stringHolder.lblstrHKRD.Text;
			hkVideoNameText = stringHolder.lblstrName.Text;
		}

		/// <summary>
		/// Pairs each hotkey key from the constructor with its text. The text is null if
		/// GetHotkeysNames has not run.
		/// </summary>
		private void AddHotkeysKeys()
		{
			IDBForm iDBForm = DBUI.iDBForm;
			iDBForm.AddLocalisation(hkDecOverlayBrightnessKey, hkDecOverlayBrightnessText);
			iDBForm.AddLocalisation(hkIncOverlayBrightnessKey, hkIncOverlayBrightnessText);
			iDBForm.AddLocalisation(hkDecOverlayContrastKey, hkDecOverlayContrastText);
			iDBForm.AddLocalisation(hkIncOverlayContrastKey, hkIncOverlayContrastText);
			iDBForm.AddLocalisation(hkDecOverlayGammaKey, hkDecOverlayGammaText);
			iDBForm.AddLocalisation(hkIncOverlayGammaKey, hkIncOverlayGammaText);
			iDBForm.AddLocalisation(hkDecOverlayHueKey, hkDecOverlayHueText);
			iDBForm.AddLocalisation(hkIncOverlayHueKey, hkIncOverlayHueText);
			iDBForm.AddLocalisation(hkDecOverlaySaturationKey, hkDecOverlaySaturationText);
			iDBForm.AddLocalisation(hkIncOverlaySaturationKey, hkIncOverlaySaturationText);
			iDBForm.AddLocalisation(hkOverlayDefaultKey, hkOverlayDefaultText);
			iDBForm.AddLocalisation(hkVideoNameKey, hkVideoNameText);
		}

		/// <summary>
		/// The menu and standard keys end in fixed words. The overlay and theater keys end in the
		/// names of the aspect's overlay and theater features.
		/// </summary>
		private void CreateLocalizationKeys()
		{
			string[] value = new string[3]
			{
				casteName,
				aspectName,
				"Video"
			};
			mnKey = Services.NewILocalisationKey(value);
			string[] value2 = new string[3]
			{
				casteName,
				aspectName,
				((NamedO)sVideoOverlay.overlayFeature).name
			};
			ovKey = Services.NewILocalisationKey(value2);
			string[] value3 = new string[3]
			{
				casteName,
				aspectName,
				((NamedO)sVideoOverlay.theaterFeature).name
			};
			tmKey = Services.NewILocalisationKey(value3);
			string[] value4 = new string[3]
			{
				casteName,
				aspectName,
				"Standard"
			};
			stKey = Services.NewILocalisationKey(value4);
		}

		private void DestroyLocalizationKeys()
		{
			mnKey = null;
			ovKey = null;
			stKey = null;
			tmKey = null;
		}

		/// <summary>
		/// Links each page key with the display name read by GetMenuNames.
		/// </summary>
		private void AddLocalizationKeys()
		{
			IDBForm iDBForm = DBUI.iDBForm;
			iDBForm.AddLocalisation(tmKey, tmName);
			iDBForm.AddLocalisation(mnKey, mnName);
			iDBForm.AddLocalisation(ovKey, ovName);
			iDBForm.AddLocalisation(stKey, stName);
		}

		/// <summary>
		/// Adds one visible standard leaf directly under the aspect root, using the standard
		/// controller and the root banner text.
		/// </summary>
		private void CreateStandardMenu(IDBTreeNodeRoot aspectRoot)
		{
			if (stringHolder == null)
			{
				stringHolder = new StringHolder();
			}
			aspectRoot.Add("ST:VideoOverlay", true, mnName, null, "ST:VideoOverlay", true, dbStandardController, advBannerTextRootLeaf, stringHolder.pbBannerImage.Image, "VideoOverlay_Standard_Settings").Visible = true;
		}

		/// <summary>
		/// Builds a visible sub node whose icon comes from the first image in the StringHolder's
		/// image list. It adds three leaves under it. The standard leaf is always visible, and the
		/// overlay and theater leaves follow the availability flags.
		/// </summary>
		private void CreateAdvancedMenu(IDBTreeNodeRoot aspectRoot)
		{
			if (stringHolder == null)
			{
				stringHolder = new StringHolder();
			}
			Bitmap bitmap = stringHolder.imageList.Images[0] as Bitmap;
			Icon icon = Icon.FromHandle(bitmap.GetHicon());
			IDBTreeNodeSub dBTreeNodeSub = aspectRoot.Add("ADV:VideoOverlay", true, mnName, icon);
			dBTreeNodeSub.Visible = true;
			dBTreeNodeSub.Add("ADV: MMVideo Standard (root.sub.leaf)", true, stName, null, stName, true, dbStandardController, stName, stringHolder.pbBannerImage.Image, "VideoOverlay_Standard_Settings").Visible = true;
			dBTreeNodeSub.Add("ADV: MMVideo Overlay (root.sub.leaf)", true, ovName, null, ovName, false, dbOverlayController, ovName, stringHolder.pbBannerImage.Image, "VideoOverlay_VIDEOVISION").Visible = isOverlayAvailable;
			dBTreeNodeSub.Add("ADV: MMVideo Theater Mode (root.sub.leaf)", true, tmName, null, tmName, false, dbTheaterModeController, tmName, stringHolder.pbBannerImage.Image, "VideoOverlay_Theater_Mode").Visible = isTheaterModeAvailable;
		}

		public static void Cleanup()
		{
		}

		/// <summary>
		/// Sub menu name 1 is the standard page, 2 is the overlay page and 3 is the theater mode
		/// page.
		/// </summary>
		private void GetMenuNames()
		{
			if (stringHolder == null)
			{
				stringHolder = new StringHolder();
			}
			bannerText = stringHolder.lblstrBannerText.Text;
			menuNodeImage = stringHolder.imageList.Images[0];
			nodeImage = menuNodeImage;
			// The banner image comes from the picture box's BackgroundImage, while the tree leaves
			// use its Image.
			bannerImage = stringHolder.pbBannerImage.BackgroundImage;
			stName = stringHolder.lblstrSubMenuName1.Text;
			tmName = stringHolder.lblstrSubMenuName3.Text;
			ovName = stringHolder.lblstrSubMenuName2.Text;
			mnName = stringHolder.lblstrMenuName.Text;
		}

		/// <summary>
		/// Copies each feature's VisibleToPRIRETIA flag. A false value hides that leaf in
		/// CreateAdvancedMenu.
		/// </summary>
		private void CheckAvailability(SAspect s)
		{
			isOverlayAvailable = ((SFeature)(s as SVideoOverlay).overlayFeature).VisibleToPRIRETIA;
			isTheaterModeAvailable = ((SFeature)(s as SVideoOverlay).theaterFeature).VisibleToPRIRETIA;
		}
	}
}
