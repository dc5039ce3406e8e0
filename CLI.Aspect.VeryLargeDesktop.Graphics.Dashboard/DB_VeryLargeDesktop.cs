/*
 * Registers a dashboard aspect for the very large desktop and connects it to one shared GUI form.
 * Check creates an instance only when the adapter is a graphics adapter and the aspect is visible,
 * and it adds that instance to the adapter's aspect list. Initialize_Client must run before
 * BuildTreeForAdvancedView. It stores the panel and, once per process, resolves the banner and
 * menu texts, which the tree build then uses together with images from the static StringHolder.
 * Localisation keys, resolved texts and the StringHolder are static and shared by all instances.
 * Cleanup and Cleanup_DB reset them, and Cleanup_DB also disposes the control's single form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.VeryLargeDesktop.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.VeryLargeDesktop.Graphics.Dashboard
{
	public sealed class DB_VeryLargeDesktop : DBAspect
	{
		/// <summary>
		/// Name passed to the DB_VeryLargeDesktopControl base constructor in PrepareForBuild.
		/// </summary>
		private static readonly String MAIN_FORM = "Main Form";
		/// <summary>
		/// Serves as the tree node identifier and key text in BuildTreeForAdvancedView, and as the
		/// last segment of the tree-text localisation key.
		/// </summary>
		private static readonly System.String ADV_NAME_ROOT_LEAF = "ADV: VeryLargeDesktop (root)";
		private static readonly string ADV_HELP_FILE_NAME = "kei1183658766975"; 

        /// <summary>
        /// Set once Initialize_Client has resolved the texts, so later clients reuse them; only
        /// Cleanup_DB clears it.
        /// </summary>
        private static bool Localised_ = false;
		private static ILocalisationKey AspectNameKey_ = null;
        private static ILocalisationKey AdvTreeTextRootLeafKey_ = null;

        private static string AdvBannerTextRootLeaf_ = null;
		private static string AdvTreeTextRootLeaf_ = null;
        private static string MyAspectName_ = null;

        private Panel DrawArea_;
        private DB_VeryLargeDesktopControl MyDBControlAdvController_;

        private static StringHolder stringHolder_ = null;
		/// <summary>
		/// Creates the holder lazily on first read, so the getter never yields null; assigning null
		/// disposes the current holder first.
		/// </summary>
		private static StringHolder StringHolder_ 
		{
			get
			{
				if (stringHolder_ == null) stringHolder_ = new StringHolder();
				return stringHolder_;
			}
			set
			{
				if (value == null) 
					if (stringHolder_ != null) stringHolder_.Dispose();
				stringHolder_ = value;
			}
		}

		#region Release handling

		/// <summary>
		/// Keys are created only while null, so the first instance fixes them for every later one
		/// until Cleanup clears them.
		/// </summary>
		internal DB_VeryLargeDesktop(HAdapter adapter, SVeryLargeDesktop sVeryLargeDesktopAspect)
			: base(SVeryLargeDesktop.AspectName, adapter, SGraphicsCaste.CasteName)
		{
			string graphicsCaste_ = SGraphicsCaste.CasteName;
			string myAspectName_ = SVeryLargeDesktop.AspectName;
			this.SAspect = sVeryLargeDesktopAspect;

			if (AspectNameKey_ == null)
			{
				AspectNameKey_ = Localisations.NewILocalisationKey(new string[] { graphicsCaste_, myAspectName_ });
			}
			if (AdvTreeTextRootLeafKey_ == null)
			{
				AdvTreeTextRootLeafKey_ = Localisations.NewILocalisationKey(new string[] { graphicsCaste_, myAspectName_, ADV_NAME_ROOT_LEAF });
			}
		}

		/// <summary>
		/// Any exception, including the one raised for a non-graphics adapter, is logged and
		/// swallowed rather than passed to the caller.
		/// </summary>
		public static void Check(HAdapter adapter)
		{
			try
			{
				IGraphicsAdapter iGraphicsAdapter = adapter.SAdapter.IAdapter as IGraphicsAdapter;
				if (iGraphicsAdapter == null) LogMessages.ReportNullObjectAndThrowException("iGraphicsAdapter");

				SVeryLargeDesktop sVeryLargeDesktopAspect = adapter.SAdapter.IAdapter.GetSAspect(SVeryLargeDesktop.AspectName) as SVeryLargeDesktop;

                // An aspect that is missing or not VisibleToPRIRETIA gets no dashboard entry.
                if ((sVeryLargeDesktopAspect != null) && (sVeryLargeDesktopAspect.VisibleToPRIRETIA))
				{
					DB_VeryLargeDesktop db_VeryLargeDesktop = new DB_VeryLargeDesktop(adapter, sVeryLargeDesktopAspect);
					adapter.AspectList.Add(db_VeryLargeDesktop);
				}
			}
			catch (Exception e)
			{
				string text = "Constructor failed";
				LogMessages.Exception(e, text);
			}
		}

		public override void Destroy()
		{
		}

		public static void Cleanup()
		{
			AspectNameKey_ = null;
            AdvTreeTextRootLeafKey_ = null;
        }

		#endregion

		#region Client Handling

		/// <summary>
		/// A null panel is rejected. The panel is stored on every call, but texts are resolved and
		/// registered with the form only on the first call after startup or Cleanup_DB.
		/// </summary>
		public override void Initialize_Client(Panel plugInPanel)
		{
			if (plugInPanel == null)
			{
				LogMessages.LogError("Null Parameters: ");
				throw new ArgumentNullException("Null Parameters: ");
			}
			DrawArea_ = plugInPanel;

			if (!Localised_)
			{
                IDBForm iDBForm = DBUI.IDBForm;

                string lblstrBannerText_ = null;
                string lblstrMenuName_ = null;
                if (StringHolder_ != null)
                {
                    lblstrBannerText_ = StringHolder_.lblstrBannerText.Text;
                    lblstrMenuName_ = StringHolder_.lblstrMenuName.Text;
                }

                bool hasBannerText = false;
                bool hasMenuName = false;
                // An empty name takes the other one, and if both are empty both become the aspect
                // name. E.g. banner "Desk" and menu "" give menu "Desk"; banner "" and menu ""
                // give both SVeryLargeDesktop.AspectName.
                if ((lblstrBannerText_ != null) && !lblstrBannerText_.Equals(string.Empty))
                {
                    hasBannerText = true;
                }
                if ((lblstrMenuName_ != null) && !lblstrMenuName_.Equals(string.Empty))
                {
                    hasMenuName = true;
                }
                if (hasBannerText && !hasMenuName)
                {
                    lblstrMenuName_ = lblstrBannerText_;
                }
                if (!hasBannerText)
                {
                    if (hasMenuName)
                    {
                        lblstrBannerText_ = lblstrMenuName_;
                    }
                }
                if (!(hasBannerText || hasMenuName))
                {
                    lblstrBannerText_ = lblstrMenuName_ = SVeryLargeDesktop.AspectName;
                }
                MyAspectName_ = lblstrBannerText_;
                AdvBannerTextRootLeaf_ = lblstrBannerText_;
                AdvTreeTextRootLeaf_ = lblstrMenuName_;

				// Both keys are bound to the menu (tree) text; the banner text is kept separately
				// for the tree node.
				iDBForm.AddLocalisation(AspectNameKey_, AdvTreeTextRootLeaf_);
				iDBForm.AddLocalisation(AdvTreeTextRootLeafKey_, AdvTreeTextRootLeaf_);


				Localised_ = true;
			}
		}

		/// <summary>
		/// Only drops references; the shared form held by the control stays alive until Cleanup_DB.
		/// </summary>
		public override void Destroy_Client()
		{
            if (MyDBControlAdvController_ != null)
            {
                MyDBControlAdvController_.Destroy_CLient();
                MyDBControlAdvController_ = null;
            }

            DrawArea_ = null;
		}

		/// <summary>
		/// Resets static state so the next Initialize_Client re-resolves texts, disposes the
		/// StringHolder through its setter, then disposes the shared form.
		/// </summary>
		public static void Cleanup_DB()
		{
			if (Localised_)
			{
				MyAspectName_ = null;
				AdvBannerTextRootLeaf_ = null;
				AdvTreeTextRootLeaf_ = null;
				Localised_ = false;
			}

            StringHolder_ = null;

            DB_VeryLargeDesktopControl.Cleanup_DB();
        }

		#endregion

		#region Configuration Handling

		/// <summary>
		/// This creates the Dashboard Tree of this application
		/// </summary>
		/// <param name="aspectRoot"></param>
		public override void BuildTreeForAdvancedView(IDBTreeNodeRoot aspectRoot)
		{
            // Runs outside the try block, so a missing panel reported by the controller is not
            // caught or wrapped here.
            PrepareForBuild();

			try
			{
				// The menu icon bitmap is made transparent on white and turned into an Icon
				// through a GDI icon handle.
				Bitmap bitmap_customIcon = StringHolder_.pbMenuIcon.BackgroundImage as Bitmap;
				bitmap_customIcon.MakeTransparent(System.Drawing.Color.White);
				IntPtr icon_handle = bitmap_customIcon.GetHicon();
				Icon icon_ = System.Drawing.Icon.FromHandle(icon_handle);

                // On Generations.Version 2 or later the node's banner argument uses the tree text;
                // older versions use the banner text.
                aspectRoot.Add(ADV_NAME_ROOT_LEAF, true, HideFromUI.NO, AdvTreeTextRootLeaf_, icon_, ADV_NAME_ROOT_LEAF, false, MyDBControlAdvController_, ((Generations.Version >= 2) ? AdvTreeTextRootLeaf_ : AdvBannerTextRootLeaf_), null, StringHolder_.pbBannerImage.Image, ADV_HELP_FILE_NAME, false).Visible = true;

			}
			catch (Exception e)
			{
                // Hides the whole aspect root, logs, and rethrows wrapped so the caller sees the
                // failure.
                aspectRoot.Visible = false;

				string text = "Building the tree failed";
				LogMessages.Exception(e, text);
				throw new ApplicationException(text, e);
			}
		}

        /// <summary>
        /// Creates the controller once per instance and refreshes its holder and panel on every
        /// build.
        /// </summary>
        private void PrepareForBuild()
        {
            if (MyDBControlAdvController_ == null)
            {
                MyDBControlAdvController_ = new DB_VeryLargeDesktopControl(MAIN_FORM);
            }
            MyDBControlAdvController_.Initialize_Client(StringHolder_, DrawArea_);
        }
		#endregion
		
	}

	/// <summary>
	/// Controller that the tree node calls to show, hide and reset the GUI form.
	/// </summary>
	sealed class DB_VeryLargeDesktopControl : DBControls
	{
		#region Class Definitions
		private StringHolder _StringHolder;
		private Panel _DrawArea;
		/// <summary>
		/// Static, so all controllers share one form; it is created on first Show and disposed only
		/// by Cleanup_DB.
		/// </summary>
		private static GUI_VeryLargeDesktop _MainForm;
		#endregion

		#region Constructor
		public DB_VeryLargeDesktopControl(string name_)
			: base(name_)
		{
		}
		#endregion

		#region Dashboard Handling
		/// <summary>
		/// Null arguments are passed to LogMessages for reporting before any field is assigned.
		/// </summary>
		internal void Initialize_Client(StringHolder stringHolder_, Panel drawArea_)
		{
			if (stringHolder_ == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("stringHolder_");
			}
			if (drawArea_ == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("drawArea_");
			}

			_StringHolder = stringHolder_;
			_DrawArea = drawArea_;
		}

		public void Destroy_CLient()
		{
			_StringHolder = null;
			_DrawArea = null;
		}

		internal static void Cleanup_DB()
		{
			if (_MainForm != null)
			{
				_MainForm.Dispose();
				_MainForm = null;
			}
		}

        public override void Show(IDBTreeNodeLeaf nodeToShow_)
		{
			// Show is called repeatedly, so a single persistent instance
			// avoids needless creation and destruction of the widgets.

			if (_MainForm == null)
			{
				// Built from the holder and panel set by Initialize_Client, so Show must follow
				// it; later calls reuse this form even if the panel has changed.
				_MainForm = new GUI_VeryLargeDesktop(_StringHolder);
				_DrawArea.Controls.Add(_MainForm);
			}

			_MainForm.Show(nodeToShow_);
		}

        public override void Hide(IDBTreeNodeLeaf nodeToHide_)
		{
			// Hide and SetDefaults do nothing until Show has created the form.
			if (_MainForm != null)
			{
				_MainForm.Hide(nodeToHide_);
			}
		}

        public override void SetDefaults(IDBTreeNodeLeaf n_)
		{
			if (_MainForm != null)
			{
				_MainForm.SetDefaults();
			}
		}
		#endregion
	}
}
