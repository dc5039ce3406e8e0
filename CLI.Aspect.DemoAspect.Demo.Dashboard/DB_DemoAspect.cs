/*
 * Registers a dashboard aspect and builds the single tree leaf that shows its settings page. The
 * static Check method takes the demo snapshot from the adapter, builds the aspect and adds it to
 * the adapter's list. The first constructor call creates the localisation keys, which every
 * instance shares. Initialize_Client stores the panel and, on its first run, reads the texts and
 * registers them with the form. BuildTreeForAdvancedView then creates or reuses the controller and
 * adds the leaf. The static Cleanup and Cleanup_DB methods reset the shared keys, texts and string
 * holder so the next instance starts fresh.
 */
using VELVIVEX.LOG.Foundation;

using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DemoAspect.Demo.Shared;

using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System;

namespace VELVIVEX.CLI.Aspect.DemoAspect.Demo.Dashboard
{
    using LOG = VELVIVEX.LOG.Foundation.Services;

    // Public class
    public class DB_DemoAspect : DBAspect
    {
        /// <summary>
        /// Name handed to the DB_DemoControl constructor when PrepareForBuild first creates the
        /// controller.
        /// </summary>
        private const string MAIN_FORM = "Main Form";
        #region Aspect name constants
        /// <summary>
        /// Serves both as the last part of the tree text localisation key and as the leaf name
        /// passed to Add.
        /// </summary>
        private const string NAME_ROOT_LEAF = "Screen Saver";
        #endregion Aspect name constants

        /// <summary>
        /// Holds the panel from Initialize_Client. It is handed to the controller on every build
        /// and cleared by Destroy_Client.
        /// </summary>
        private Panel drawArea = null;

        #region Main ControlSDemoAspectClient
        /// <summary>
        /// Created on the first build and reused by later builds until Destroy_Client disposes of
        /// it and clears it.
        /// </summary>
        private DB_DemoControl myDBControlMainController = null;

        private static StringHolder stringHolder
        {
            get
            {
                // The string holder is created lazily on first use and shared by every instance.
                if (_stringHolder == null)
                {
                    _stringHolder = new StringHolder();
                }
                if (_stringHolder == null)
                {
                    LOG.ReportNullObjectAndThrowException("_stringHolder");
                }
                return _stringHolder;
            }
            set
            {
                // Dispose once loaded
                if ((value == null) && (_stringHolder != null))
                {
                    _stringHolder.Dispose();
                }
                // Only a null assignment disposes the current holder. A non-null value simply
                // replaces the field.
                _stringHolder = value;
            }
        }

        /// <summary>
        /// The keys are static, so the first constructor call creates them for every instance.
        /// Cleanup sets them back to null so that the next constructor builds them again.
        /// </summary>
        private static ILocalisationKey treeTextRootLeafKey = null;
        private static ILocalisationKey HK_DisableScreenSavers_Key = null;
        private static ILocalisationKey aspectNameKey = null;

        // Internal Resources
        private static StringHolder _stringHolder = null;
        /// <summary>
        /// These texts are filled once by Initialize_Client and cleared by Cleanup_DB. Until then,
        /// they stay shared by every instance.
        /// </summary>
        private static string bannerTextRootLeaf = null;
        private static string treeTextRootLeaf = null;

        private static string HK_DisableScreenSavers_Text = null;
        private static string myAspectName = null;

        /// <summary>
        /// Limits text loading and registration to one run across all instances. Cleanup_DB resets
        /// it so that the next Initialize_Client reads the texts again.
        /// </summary>
        private static bool localised = false;
        #endregion Main ControlSDemoAspectClient

        #region Initialization
        public static void Check(HAdapter adapter)
        {
            if (adapter == null)
            {
                LOG.ReportNullArgumentAndThrowException("adapter");
            }

            try
            {
                DB_DemoAspect anDB_DemoAspect;

                SAdapter _Sadapter = adapter.SAdapter;
                if (_Sadapter == null)
                {
                    LOG.ReportNullObjectAndThrowException("sAdapter");
                }
                IAdapter _adapter = _Sadapter.IAdapter;
                if (_adapter == null)
                {
                    LOG.ReportNullObjectAndThrowException("iAdapter");
                }
                // The adapter must supply a "DemoAspect" snapshot of this type, otherwise
                // registration fails.
                VELVIVEX.CLI.Aspect.DemoAspect.Demo.Shared.SDemoAspect sDemoAspect = _adapter.GetSAspect("DemoAspect") as VELVIVEX.CLI.Aspect.DemoAspect.Demo.Shared.SDemoAspect;
                if (sDemoAspect == null)
                {
                    LOG.ReportNullObjectAndThrowException("SDemoAspect");
                }

                // Add new aspect to adapter
                anDB_DemoAspect = new DB_DemoAspect(adapter, sDemoAspect);
                // The aspect is only added to the adapter once every lookup above has succeeded.
                adapter.AspectList.Add(anDB_DemoAspect);
            }
            catch (Exception exception)
            {
                // The null reports inside the try block throw as well. Those exceptions are caught
                // here and rethrown through the log service together with any others.
                LOG.ReportExceptionAndThrowException(exception);
            }
        }
        #endregion Initialization

        #region Destroy support
        /// <summary>
        /// Has no work to do, because the controller and panel are released in Destroy_Client.
        /// </summary>
        public sealed override void Destroy()
        {
        }
        #endregion Destroy support

        #region Cleanup support
        /// <summary>
        /// Clears only the localisation keys. The texts and string holder stay in place until
        /// Cleanup_DB runs.
        /// </summary>
        public static void Cleanup()
        {
            // Localization
            treeTextRootLeafKey = null;
            HK_DisableScreenSavers_Key = null;
            aspectNameKey = null;
        }
        #endregion Cleanup support

        #region Constructor/DeConstructor
        internal DB_DemoAspect(HAdapter adapter, VELVIVEX.CLI.Aspect.DemoAspect.Demo.Shared.SDemoAspect sDemoAspect):
            base("DemoAspect", adapter, SGraphicsCaste.CasteName)
        {
            if (sDemoAspect == null)
            {
                LOG.ReportNullArgumentAndThrowException("sDemoAspect");
            }
            // The base aspect keeps the snapshot that Check received from the adapter.
            SAspect = sDemoAspect as SAspect;

            string lng = SGraphicsCaste.CasteName;

            string asp = "DemoAspect";

            // Localization
            if (treeTextRootLeafKey == null)
            {
                treeTextRootLeafKey = LOG.NewILocalisationKey(lng, asp, NAME_ROOT_LEAF);
            }
            if (HK_DisableScreenSavers_Key == null)
            {
                HK_DisableScreenSavers_Key = LOG.NewILocalisationKey(lng, asp, "Disable Screen Savers");
            }
            if (aspectNameKey == null)
            {
                // Made from the caste and aspect names alone, with no leaf part, unlike the other
                // two keys.
                aspectNameKey = LOG.NewILocalisationKey(lng, asp);
            }
        }
        #endregion Constructor/DeConstructor

        #region Initialization, Destroy and Build
        // Common Initialization
        public sealed override void Initialize_Client(Panel plugInPanel)
        {
            if (plugInPanel == null)
            {
                LOG.ReportNullArgumentAndThrowException("plugInPanel");
            }

            // The panel is stored on every call, even when the texts were already loaded by an
            // earlier instance.
            drawArea = plugInPanel;

            // localisation

            if (localised == false)
            {
                IDBForm theIDBForm = DBUI.IDBForm;

                String tempMenuString = null;
                String tempBannerString = null;

                // Reading stringHolder creates the shared holder here if no earlier call or
                // Cleanup_DB has left one.
                tempBannerString = stringHolder.lblstrDemoAspectBannerText.Text;
                tempMenuString = stringHolder.lblstrDemoAspectMenuNodeText.Text;

                HK_DisableScreenSavers_Text = stringHolder.HK_DisableScreenSavers.Text;
                // For the "fr" UI culture, the fixed French strings below replace the text from
                // the string holder. The check is an exact match, so "fr-FR" keeps the holder
                // text.
                if (Thread.CurrentThread.CurrentUICulture.ToString().Equals("fr"))
                {
                    HK_DisableScreenSavers_Text = "Neutralisez Les Épargnants D'Écran";
                }

                if (Thread.CurrentThread.CurrentUICulture.ToString().Equals("fr"))
                {
                    // In French, the menu text and the banner text are given the same string.
                    tempMenuString = tempBannerString = "Épargnant D'Écran";
                }

                bannerTextRootLeaf = tempBannerString;
                treeTextRootLeaf = tempMenuString;

                // Only the tree key gets the localised text. The other two keys are always
                // registered with the English text, whatever the culture.
                theIDBForm.AddLocalisation(treeTextRootLeafKey, treeTextRootLeaf);
                theIDBForm.AddLocalisation(HK_DisableScreenSavers_Key, "Disable Screen Savers");

                myAspectName = stringHolder.lblstrDemoAspectName.Text;

                theIDBForm.AddLocalisation(aspectNameKey, "Disable Screen Savers");

                // The flag is set last. If any earlier step throws, the flag stays false and the
                // next call repeats the whole block.
                localised = true;
            }
        }

        /// <summary>
        /// After this runs, the next BuildTreeForAdvancedView creates a new controller, because the
        /// field is now null.
        /// </summary>
        public sealed override void Destroy_Client()
        {
            if (myDBControlMainController != null)
            {
                myDBControlMainController.Destroy_DB();
                myDBControlMainController = null;
            }

            drawArea = null;
        }

        public sealed override void BuildTreeForAdvancedView(IDBTreeNodeRoot aspectRoot)
        {
            if (aspectRoot == null)
            {
                LOG.ReportNullArgumentAndThrowException("aspectRoot");
            }

            // PrepareForBuild must run before Add, because the leaf needs the main controller
            // instance.
            PrepareForBuild();

            try
            {
                // The leaf receives the controller instance set up by PrepareForBuild, together
                // with the tree and banner texts from Initialize_Client. The node returned by Add
                // is made visible.
                aspectRoot.Add(NAME_ROOT_LEAF,
                    true,
                    HideFromUI.NO,
                    treeTextRootLeaf,
                    null,
                    NAME_ROOT_LEAF,
                    true,
                    myDBControlMainController,
                    bannerTextRootLeaf,
                    null,
                    null,
                    null,
                    false).Visible = true;
            }
            catch (Exception exception)
            {
                // If adding the leaf fails, the whole aspect root is hidden before the error is
                // passed on.
                aspectRoot.Visible = false;
                LOG.ReportExceptionAndThrowException(exception);
            }
        }
        #endregion Initialization, Destroy and Build

        #region Cleanup_DB support
        /// <summary>
        /// The texts are cleared only when they were loaded, but the string holder is released
        /// every time. The controller's static state is cleaned last.
        /// </summary>
        public static void Cleanup_DB()
        {
            if (localised == true)
            {
                localised = false;
                bannerTextRootLeaf = null;
                treeTextRootLeaf = null;
                HK_DisableScreenSavers_Text = null;
                myAspectName = null;
            }
            // Clearing the property disposes the shared string holder.
            stringHolder = null;
            DB_DemoControl.Cleanup_DB();
        }
        #endregion Cleanup_DB support

        #region Helper Methods
        /// <summary>
        /// Creates the controller on first use. On every call it hands the controller the shared
        /// string holder and the current panel.
        /// </summary>
        private void PrepareForBuild()
        {
            if (myDBControlMainController == null)
            {
                myDBControlMainController = new DB_DemoControl(MAIN_FORM);
            }
            // Initialize_DB is called on every build, even when the controller is reused, so it
            // receives the current panel each time.
            myDBControlMainController.Initialize_DB(stringHolder, drawArea);
        }
        #endregion Helper Methods
    }
}
