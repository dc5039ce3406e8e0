/*
 * Registers the Welcome dashboard aspect and builds its tree entry. Check adds a DB_Welcome to the
 * adapter when the graphics adapter says the Welcome feature is available for the current shell
 * type. It then copies the primary adapter's core name and FireMV flag into that new instance.
 * Initialize_Client must run before BuildTreeForAdvancedView, because only it stores the panel
 * that PrepareForBuild hands to the controller. The static localisation keys are shared by every
 * instance and live until Cleanup clears them.
 */
namespace VELVIVEX.CLI.Aspect.Welcome.Local.Dashboard {
    using System;
    using System.Resources;
    using System.Windows.Forms;

    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.CLI.Component.Client.Shared;

    /// <summary>
    /// Aspect that supplies one root leaf; its banner and tree texts come from StringHolder
    /// resources and its page comes from DB_WelcomeControl.
    /// </summary>
    public sealed class DB_Welcome : DBAspect {
        private const string MyName = "Welcome";
        private const string MainForm = "Main Form";

        /// <summary>
        /// Set to true only by Check, when the primary adapter reports FireMV; it is fixed into the
        /// controller when PrepareForBuild first creates it.
        /// </summary>
        private bool IsFireMV;

        /// <summary>
        /// Core name of the primary adapter, recorded by Check.
        /// </summary>
        private string PresentASICFamily;

        /// <summary>
        /// Panel received by Initialize_Client and passed to the controller on creation; cleared by
        /// Destroy_Client.
        /// </summary>
        private Panel DrawArea;

        /// <summary>
        /// The four banner and tree texts are filled by Initialize_Client, read by
        /// BuildTreeForAdvancedView, and reset to null by Destroy_Client.
        /// </summary>
        private string ADVBannerTextRootLeaf;
        private string ADVTreeTextRootLeaf;
        private string STDBannerTextRootLeaf;
        private string STDTreeTextRootLeaf;
        private const string STDNameRootLeaf = "STD: Welcome (root)";
        /// <summary>
        /// Static, so the key is created once by the first constructor and reused by later
        /// instances until Cleanup sets it to null.
        /// </summary>
        private static ILocalisationKey STDTreeTextRootLeafKey;
        private const string ADVNameRootLeaf = "ADV: Welcome (root)";
        private static ILocalisationKey ADVTreeTextRootLeafKey;

        /// <summary>
        /// Created lazily by PrepareForBuild and torn down by Destroy_Client.
        /// </summary>
        private DB_WelcomeControl MyDBControlMainController;
        /// <summary>
        /// Source of texts and images; created by Initialize_Client, or by PrepareForBuild if it is
        /// still null.
        /// </summary>
        private StringHolder _StringHolder;

        /// <summary>
        /// Adds nothing when the adapter is not an IGraphicsAdapter or reports the feature
        /// unavailable; any exception is logged and rethrown wrapped.
        /// </summary>
        public static void Check(HAdapter adapter_) {
            try {
                if ((adapter_.SAdapter.IAdapter as IGraphicsAdapter) != null && (adapter_.SAdapter.IAdapter as IGraphicsAdapter).Available(MyName, Services.shellType)) {
                    DB_Welcome additionalPlugin = new DB_Welcome(adapter_);
                    additionalPlugin.SAspect = null;
                    // The aspect joins AspectList before the adapter lookup below, so it stays
                    // registered when that lookup only logs an error.
                    adapter_.AspectList.Add(additionalPlugin);

                    ICaste graphicsCaste;
                    
                    graphicsCaste = adapter_.Caste.SCaste.ICaste;
                    if(graphicsCaste != null) {
                        int numberOfAdapters = graphicsCaste.GetNumberOfAdapters();
                        if(0 < numberOfAdapters) {
                            IGraphicsCaste iGC                  = (graphicsCaste as IGraphicsCaste);
                            // GetPrimary returns the index that GetSAdapter uses to fetch the
                            // primary adapter's shared data.
                            int presentAdapterNumber            = iGC.GetPrimary();
                            SGraphicsAdapter presentAdapter     = (graphicsCaste.GetSAdapter(presentAdapterNumber) as SGraphicsAdapter);
                            if(null != presentAdapter) {
                                additionalPlugin.PresentASICFamily  = presentAdapter.CoreName;
                                if(presentAdapter.IsFireMV) {
                                    additionalPlugin.IsFireMV       = true;
                                }
                            } else {
                                Services.LogError("Shared graphics adapter is null!");
                            }
                        } else {
                            Services.LogError("Number of adapters is null!");
                        }
                    } else {
                        Services.LogError("There is no SCaste.ICaste!");
                    }
                }
            } catch (Exception e) {
                string errorMessage = "Constructor failed";
                Services.Exception(e,errorMessage);
                // The original exception is kept as the inner exception of the
                // ApplicationException.
                throw new ApplicationException(errorMessage,e);
            }
        }

        public override void Destroy() {}

        /// <summary>
        /// After this runs, the next constructor creates fresh localisation keys.
        /// </summary>
        public static void Cleanup() {
            STDTreeTextRootLeafKey = null;
            ADVTreeTextRootLeafKey = null;
        }

        private string SMyDigits = String.Empty;
        public DB_Welcome(HAdapter adapter_) : base(MyName, adapter_, SGraphicsCaste.CasteName) {
            // Adapter is the base-class view of adapter_, checked after the base constructor has
            // run.
            if(null == Adapter) {
                Services.LogError("Null Parameters: "); throw new ArgumentNullException("Null Parameters: ");
            }

            string castePrefix  = SGraphicsCaste.CasteName;
            string pluginName   = MyName;

            // Lazy creation guarded by null, so only the first instance after startup or Cleanup
            // builds the keys.
            if(null == STDTreeTextRootLeafKey) {
                STDTreeTextRootLeafKey  = Services.NewILocalisationKey(castePrefix, pluginName, STDNameRootLeaf);
            }

            if(null == ADVTreeTextRootLeafKey) {
                ADVTreeTextRootLeafKey  = Services.NewILocalisationKey(castePrefix, pluginName, ADVNameRootLeaf);
            }

        }

        /// <summary>
        /// Throws on a null panel; every later failure is only logged, and fields not reached by
        /// then stay null.
        /// </summary>
        public override void Initialize_Client(Panel plugInPanel_) {
            if(null == plugInPanel_) {
                Services.LogError("Null Parameters: "); throw new ArgumentNullException("Null Parameters: ");
            }

            string menuName     = null;
            string bannerText   = null;

            DrawArea           = plugInPanel_;
            _StringHolder       = new StringHolder();
            try {
                bannerText      = _StringHolder.lblstrBannerText.Text;
                System.Drawing.Bitmap bmp;
                // The first image in the list; BuildTreeForAdvancedView uses the same image as the
                // leaf icon.
                bmp = _StringHolder.imageList.Images[0] as System.Drawing.Bitmap;

                System.Drawing.Icon.FromHandle(bmp.GetHicon());
                menuName        = _StringHolder.lblstrMenuName.Text;

                // logic to deal with blanks
                bool   bannerSet   = false;
                // For example, banner "Welcome" with an empty menu name gives menu "Welcome", and
                // an empty banner with menu "Home" gives banner "Home".
                bool   menuNameSet = false;
                
                if ( bannerText != null && !String.Equals(bannerText,String.Empty))
                {
                    bannerSet = true;
                }
                
                if ( menuName != null && !String.Equals(menuName,String.Empty))
                {
                    menuNameSet = true;
                }
                
                if ( bannerSet && !menuNameSet)
                {
                    //banner set, but not menu 
                    menuName = bannerText;
                }
                
                if ( !bannerSet )
                {
                    if (menuNameSet)
                    {
                        bannerText = menuName;
                    }
                }
                
                // When both are blank, both receive the banner label text again, so both stay
                // blank.
                if ( !bannerSet && !menuNameSet)
                {
                    //neither banner nor menu is set
                    menuName = bannerText = _StringHolder.lblstrBannerText.Text ;
                }

                // The standard and advanced variants always receive identical texts.
                STDBannerTextRootLeaf   = bannerText;
                STDTreeTextRootLeaf     = menuName;

                ADVBannerTextRootLeaf   = bannerText;
                ADVTreeTextRootLeaf     = menuName;

                IDBForm dbForm          = DBUI.IDBForm;
                // Relies on the keys the constructor created, so Cleanup must not run between
                // construction and this call.
                dbForm.AddLocalisation(STDTreeTextRootLeafKey, STDTreeTextRootLeaf);
                dbForm.AddLocalisation(ADVTreeTextRootLeafKey, ADVTreeTextRootLeaf);
            } catch (Exception e) {
                // the exception is logged but not passed on, because we don't want it to reach the user
                Services.Exception(e);
            }
        }

        /// <summary>
        /// Calling this twice is harmless, because each part is released only while it is still
        /// non-null.
        /// </summary>
        public override void Destroy_Client() {
            if(null != MyDBControlMainController) {
                // The controller is destroyed before the StringHolder it was constructed with is
                // disposed.
                MyDBControlMainController.Destroy_DB();
                MyDBControlMainController     = null;
            }

            if(null != _StringHolder) {
                _StringHolder.Dispose();
                _StringHolder = null;
            }

            // Nulling these makes a later Initialize_Client or PrepareForBuild start again from
            // fresh state.
            DrawArea            = null;
            STDBannerTextRootLeaf   = null;
            STDTreeTextRootLeaf     = null;
            ADVBannerTextRootLeaf   = null;
            ADVTreeTextRootLeaf     = null;
        }

        /// <summary>
        /// Forwards the static cleanup to the controller class.
        /// </summary>
        public static void     Cleanup_DB() {
            DB_WelcomeControl.Cleanup_DB();
        }


        public override void BuildTreeForAdvancedView(IDBTreeNodeRoot aspectRoot_) {
            // Must run first so that _StringHolder and the controller are non-null for the Add
            // call.
            PrepareForBuild();

            try {
                System.Drawing.Bitmap bmp;
                //Get the Bitmap object from the ImageList.
                bmp = _StringHolder.imageList.Images[0] as System.Drawing.Bitmap;

                //Convert the Bitmap object to an Icon object.
                System.Drawing.Icon ico = System.Drawing.Icon.FromHandle(bmp.GetHicon());

                // Build a tree node
                IDBTreeNodeLeaf newAspectLeaf = aspectRoot_.Add(ADVNameRootLeaf, true, HideFromUI.NO, ADVTreeTextRootLeaf, ico, ADVNameRootLeaf, false, MyDBControlMainController, ADVBannerTextRootLeaf, _StringHolder.pbBannerImage.BackgroundImage, null, null, false);
                // The leaf carries the controller, the advanced banner text and the banner image,
                // and is made visible after it is added.
                newAspectLeaf.Visible = true;
            } catch (Exception e) {
                // On failure the whole aspect root is hidden before the error is logged and
                // rethrown.
                aspectRoot_.Visible = false;
                string errorMessage = "Building the tree failed";
                Services.Exception(e,errorMessage);
                throw new ApplicationException(errorMessage,e);
            }
        }

        /// <summary>
        /// Creates only the parts that are missing, so repeated builds reuse one controller;
        /// DrawArea and IsFireMV are captured only at that creation.
        /// </summary>
        private void PrepareForBuild() {
            if(null == _StringHolder) {
                _StringHolder = new StringHolder();
            }

            if(null == MyDBControlMainController) {
                MyDBControlMainController = new DB_WelcomeControl(MainForm, _StringHolder, DrawArea, IsFireMV, this);
            }
        }
    }
}
