/*
 * Hooks the DisplaysColour2 aspect into the graphics dashboard. The static Check decides whether
 * an adapter gets an instance. The constructor stores the aspect and creates the shared reactivate
 * key once. Initialize_Client registers that key's localisation, creates the page controller and
 * registers preview mode with the aspect. BuildTreeForAdvancedView then hangs a colour page,
 * backed by that controller, under a display node chosen by user type. Destroy_Client undoes the
 * per-instance client work, while the static Cleanup and Cleanup_Client reset state shared by all
 * instances.
 */
using System;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.Localization.Foundation.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Dashboard
{
    public sealed class DB_DisplaysColour2 : DB_GraphicAspects
    {
        private  const String COLOR_HELP_FILE_NAME = "cot1281982236505"; 
        private const String COLOR_HELP_FILE_NAME2 = "cot1240859461399";

        private static readonly String MAIN_FORM              = "MainForm";
        private static readonly String LEAF_DISPLAYSCOLOUR2   = "Leaf_DisplaysColour2";

        /// <summary>
        /// Shared by all instances; Cleanup_Client disposes and clears it.
        /// </summary>
        internal static StringHolder stringHolder = null;
        private DB_DisplaysColour2Control myDBControlMainController;
        /// <summary>
        /// Static, so the first constructor creates it and later instances reuse it until Cleanup
        /// clears it; Initialize_Client hands it to the form.
        /// </summary>
        private static ILocalisationKey hkReactivateKey;


        /// <summary>
        /// A null aspect is reported as a null argument; otherwise it becomes SAspect, which the
        /// client methods use to reach the aspect's IAspect_DisplaysColour2 interface.
        /// </summary>
        internal DB_DisplaysColour2(HAdapter adapter_, SDisplaysColour2 sDisplaysColour2_) : base(SDisplaysColour2.AspectName, adapter_, SGraphicsCaste.CasteName)
        {
            if (sDisplaysColour2_ == null) 
            {
                LogMessages.ReportNullArgumentAndThrowException("sDisplaysColour2");
            }

            SAspect = sDisplaysColour2_;

            // Reactivate keyword
            String scasteName = SGraphicsCaste.CasteName;
            String saspectName = SDisplaysColour2.AspectName;
            // The null check keeps later constructions from replacing the key already shared.
            if (hkReactivateKey == null)
            {
                hkReactivateKey = Localisations.NewILocalisationKey(scasteName, saspectName, "Reactivate LANLETRA Mode");
            } //end if
        }

        public static void Check(HAdapter adapter)
        {
            if (adapter == null) 
            {
                LogMessages.ReportNullArgumentAndThrowException("adapter");
            }

            // Any failure, including one from the constructor, goes through
            // ReportExceptionAndThrowException, so the caller still sees it.
            try
            {
                var iSDCAAMain = adapter.SAdapter.IAdapter.GetSAspect(SDisplaysColour2.AspectName) as SDisplaysColour2;

                // The aspect is added only when the adapter has this aspect and it is marked
                // VisibleToPRIRETIA. Otherwise the adapter gets nothing and no error is raised.
                if ((iSDCAAMain != null) && iSDCAAMain.VisibleToPRIRETIA)
                {
                    //create Display Colour2 Dashboard Aspect
                    DB_DisplaysColour2 dB_DAspectMain = new DB_DisplaysColour2(adapter, iSDCAAMain);

                    adapter.AspectList.Add(dB_DAspectMain);
                }
            }
            catch (Exception _exception)
            {
                LogMessages.ReportExceptionAndThrowException(_exception);
            }
        }

        public override void Destroy()
        {
        }

        public static void Cleanup()
        {
            // Clearing the key lets the next constructor create a fresh one.
            hkReactivateKey = null;
        }

        public override void Initialize_Client()
        {
            try
            {
                IDBForm iDBForm = DBUI.IDBForm;
                iDBForm.AddLocalisation(hkReactivateKey, DisplayColor.lblStrHKActionReactivatePRIRETIAControls);
                IAspect_DisplaysColour2 iDCA = SAspect.IAspect as IAspect_DisplaysColour2;

                // BuildTreeForAdvancedView passes this controller to the tree page, so this call
                // is expected to come before the tree is built.
                CreateDisplaysColour2Controller();

                try
                {
                    // If registration throws a RecoverableCLIException, the message is logged and
                    // registration is tried once more; a second failure falls to the outer catch.
                    iDCA.RegisterPreviewMode(this);
                }
                catch (RecoverableCLIException rcclie)
                {
                    LogMessages.LogError(rcclie.Message);
                    iDCA.RegisterPreviewMode(this);
                }
            }
            catch (Exception _exception)
            {
                LogMessages.ReportExceptionAndThrowException(_exception);
            }
        }

        public override void Destroy_Client()
        {
            IAspect_DisplaysColour2 iDCA = SAspect.IAspect as IAspect_DisplaysColour2;

            // Preview mode is unregistered before the controller is torn down, the reverse of the
            // order in Initialize_Client.
            iDCA.UnregisterPreviewMode(this);

            if (myDBControlMainController != null)
            {
                myDBControlMainController.Destroy_Client();
                // CreateDisplaysColour2Controller builds a controller only when this field is
                // null, so clearing it lets a later Initialize_Client make a new one.
                myDBControlMainController = null;
            }
        }

        public static void Cleanup_Client()
        {
            if (stringHolder != null)
            {
                stringHolder.Dispose();
            }
            stringHolder = null;
        
            // The control class's static form is released here too, so one call frees all shared
            // client state.
            DB_DisplaysColour2Control.Cleanup_Client();
        }

        public override void BuildTreeForAdvancedView(IDBTreeNodeRoot treeRoot)
        {
            if (treeRoot == null)
            {
                return;
            }

            IDBTreeNodeSub sub = null;
            IDBTreePage page = null;

            try
            {
                // An Advanced user gets the page under Display then Display Manager; any other
                // user type gets it directly under the desktop display node. If the Display node
                // can't be added, sub stays null and no page is built.
                if (treeRoot.UserType == UserType.Advanced)
                {
                    sub = treeRoot.Add(DBTreeNodes.SUB_DISPLAY);
                    if (sub != null)
                    {
                        sub.Visible = true;
                        
                        sub = sub.Add(DBTreeNodes.SUB_DISPLAY_MANAGER);
                    } //end if
                }
                else
                {
                    sub = treeRoot.Add(DBTreeNodes.SUB_DISPLAY_DESKTOP);
                }

                if (sub != null)
                {
                    sub.Visible = true;

                    // The page gets the controller from Initialize_Client and the first help file
                    // name.
                    page = sub.Add(LEAF_DISPLAYSCOLOUR2, this, myDBControlMainController, COLOR_HELP_FILE_NAME);
                    if (page != null)
                    {
                        page.Visible = true;
                        page.LeafNode.Visible = true;

                        page.AddKeyWord(DisplayColor.DisplaysManagerDesktopPropertiesColorKeyWord);
                    } //end if
                } //end if
            }
            catch (Exception _exception)
            {
                // A page already added is hidden before the exception is reported and rethrown.
                if (page != null)
                {
                    page.Visible = false;
                }
                LogMessages.ReportExceptionAndThrowException(_exception);
            }
        }

        private void CreateDisplaysColour2Controller()
        {
            if (myDBControlMainController == null)
            {
                myDBControlMainController = new DB_DisplaysColour2Control(MAIN_FORM);
            } //end if
        }
    } //end class
} //end namespace
