/*
 * Builds the 3D settings pages of one graphics adapter in the dashboard navigation tree. Check
 * runs first for each adapter and creates one instance per visible 3D aspect: one normally, or two
 * when the adapter is the iGPU of a dynamic PX link. BuildTreeForAdvancedView then creates the
 * controllers and maps the aspect's features into a fixed eight-slot table. It registers
 * localization keys for that table and adds leaves under a layout chosen by the workstation flag
 * and the user type. After that, aspect value updates show or hide the built leaves as
 * availability changes, and Initialize_Client and Destroy_Client add and remove the event
 * subscriptions and tear down the controllers.
 */
using System;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.Localization.Foundation.Private;
using System.Drawing;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    using Radeon3D = VELVIVEX.Localization.Foundation.Private.Radeon3D;

    //-----------------------------------------------------------------------------
    /// <summary>
    /// Radeon3D Dashboard Page
    /// </summary>
    public sealed partial class DB_Radeon3D : DB_GraphicAspects
    {
        //-----------------------------------------------------------------------------
        #region Features
        /// <summary> feature list for 3D </summary>
        public static string[] featuresRequest =
           {"ST","AA","AAA","AAMode","AF","TL","NP","NA"};

        /// <summary>
        /// Prefix of every leaf ID. CheckFeatureSupported appends an optional iGPU or dGPU suffix
        /// and then the feature code, so the Standard 3D leaf of a normal adapter gets the ID
        /// "Leaf_3D_ST".
        /// </summary>
        internal static string strLeaf3D_ = "Leaf_3D_";

        /// <summary> column index of feature in List </summary>
        private const int ST = 0;
        /// <summary>
        /// Together with ST, these indices address the same slot in both featuresRequest and
        /// featuresList, so the order of featuresRequest must match them. NP and NA are filled
        /// after the feature loop rather than from a feature entry.
        /// </summary>
        private const int AA = 1;
        private const int AAA = 2;
        private const int AAMode = 3;
        private const int AF = 4;
        private const int TL = 5;
        private const int NP = 6;
        private const int NA = 7;         

        #endregion
        #region  unchanged

        /// <summary>
        /// Used as the nameFeature of the NA slot, so that slot's localization key path ends in
        /// this text rather than in "NA".
        /// </summary>
        private const string aspName = "3D";

        /// <summary> help topics of the pages </summary>
        private const string stHelp = "cot1281983263557";
        private const string npHelp = "cot1281983094905";
        private const string asHelp = "cot1281983769950";
        private const string aaHelp = "cot1281983460286";
        private const string afHelp = "cot1281983699249";
        private const string tlHelp = "cot1281983199215";
        private const string aaaHelp = "cot1281983540441";
        private const string aaModeHelp = "cot1281983587611";

        /// <summary>
        /// Form name passed to all three controllers created in PrepareForBuild.
        /// </summary>
        private const string MAIN_FORM = "Main Form";

        /// <summary>
        /// Static, and overwritten by every constructor, so every instance builds its localization
        /// keys with the caste name of the most recently constructed instance.
        /// </summary>
        internal static String casteName;        
        /// <summary>
        /// Holds SRadeon3D.AspectName plus the suffix given by Check: empty, or DGPUFName for the
        /// second dynamic PX page. It is also a path segment of every localization key built here.
        /// </summary>
        private string aspectName;//include Adapter No.

        /// <summary>
        /// These keys are static, so when several instances run CreateLocalizationForHotkeys, only
        /// the keys from the last call are kept in these fields.
        /// </summary>
        private static ILocalisationKey hkRestoreBalancedKey;    //Hotkeys: Restore balanced setting
        private static ILocalisationKey hkRestorePerformanceKey; //Hotkeys: Restore optimal performance setting
        private static ILocalisationKey hkRestoreQualityKey;     //Hotkeys: Restore optimal quality setting
        private static ILocalisationKey hk3DNameKey;             //Hotkeys: 3D name
        private string hkRestoreBalancedText;
        private string hkRestorePerformanceText;
        private string hkRestoreQualityText;

        /// <summary>
        /// Kept in a field so that Initialize_Client and Destroy_Client add and remove the same
        /// delegate.
        /// </summary>
        private readonly NotifyCCAA NotifyAspectValueUpdated;
        /// <summary>
        /// Prevents a second subscription when Initialize_Client runs more than once.
        /// </summary>
        private bool AspectValueUpdatedRegistered;

        /// <summary>
        /// The last availability the handler acted on. It starts as Available, so an update that
        /// reports Available changes nothing until some other state has been seen.
        /// </summary>
        private CurrentAvailability availabilityStatus;

        /// <summary>store headNode of tree</summary>
        private IDBTreeNodeRoot DBAspectRoot;
        /// <summary>store Radeon3D Sub Node of tree</summary>
        private IDBTreeNodeSub DBAspectSub;

        /// <summary>
        /// Preview leaves in creation order, sized to the number of supported preview features.
        /// NoPreviewLeaf and NoPreviewLeafWS hold the single NP leaf of the standard and
        /// workstation layouts.
        /// </summary>
        private IDBTreePage[] PreviewLeafList;
        private IDBTreePage NoPreviewLeaf;
        private IDBTreePage NoPreviewLeafWS;
        /// <summary>
        /// Created lazily in PrepareForBuild and released in Destroy_Client. Each controller is
        /// shared by all leaves of its kind.
        /// </summary>
        private DB_PreviewController dbPreviewController;
        private DB_NoPreviewController dbNoPreviewController;
        private DB_NotAvailableController dbNotAvailableController;

        /// <summary> feature can supported? </summary>
        private FeatureItem[] featuresList;
        /// <summary>
        /// Typed view of the aspect. The update handler replaces it on every value update, and its
        /// isNoPreviewSupported decides whether the NP slot is marked as supported.
        /// </summary>
        private SRadeon3D sAspect3D;

        /// <summary>
        /// Copied from the adapter in the constructor. It selects the workstation tree layout and
        /// the title registered for the hotkey node.
        /// </summary>
        bool IsWorkStation_ = false;

        // 1 ->Normal , Not a PX PC or a Non PX GPu
        // 2 ->Dynamic PX PC and this instance is a iGPU in DynamicPX
        // 3 ->Dynamic PX PC and this instance is a dGPU in DynamicPX
        private AspectType aspectType_ = AspectType.Normal;

        /// <summary>
        /// Reboot query delegate, subscribed on the form in Initialize_Client and removed in
        /// Destroy_Client.
        /// </summary>
        private readonly RequestRebootDialog CfxPSRequestRebootDialog;

        private static StringHolder _stringHolder = null;

        /// <summary> shared string holder, created on first use </summary>
        internal static StringHolder stringHolder
        {
            get
            {
                // Creates the holder on first read, so this getter keeps returning the same shared
                // instance until Cleanup_Client resets it.
                if (_stringHolder == null)
                {
                    _stringHolder = new StringHolder();
                }
                if (_stringHolder == null)
                {
                    LogMessages.ReportNullObjectAndThrowException("_stringHolder");
                }
                return _stringHolder;
            }
            set
            {
                // Only assigning null disposes the current holder. Assigning another instance
                // replaces the old one without disposing it. Cleanup_Client relies on the null
                // case.
                if (value == null && _stringHolder != null)
                {
                    _stringHolder.Dispose();
                }
                _stringHolder = value;
            }
        }

        #endregion

        #region New Adapterspecific Instance

        /// <summary> prepare create DB_Radeon3D object </summary>
        //---------------------------------------------------------------------------------------
        internal DB_Radeon3D(HAdapter adapter, SRadeon3D sRadeon3D, string aspectNameExtra, AspectType aspectType) 
            : base(SRadeon3D.AspectName + aspectNameExtra, adapter, SGraphicsCaste.CasteName)
        {
            // A null argument throws through the logging helper before any field is set.
            if (sRadeon3D == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("sRadeon3DAspect");
            }

            // Shared static value; see the field.
            casteName = adapter.Caste.InstanceName;

            aspectName = SRadeon3D.AspectName + aspectNameExtra;
           
            // The aspect is resolved again through the adapter by the combined name. sAspect3D is
            // null when the returned aspect is not an SRadeon3D.
            SAspect = adapter.SAdapter.IAdapter.GetSAspect(aspectName);
            sAspect3D = SAspect as SRadeon3D;
            aspectType_ = aspectType;

            // An adapter that is not an SGraphicsAdapter leaves IsWorkStation_ false and gets the
            // non-workstation layouts.
            SGraphicsAdapter sga = adapter.SAdapter as SGraphicsAdapter;

            if (sga != null)
            {
                IsWorkStation_ = sga.IsWorkstation;
            }

            // Tree references stay null until BuildTreeForAdvancedView runs. The update handler
            // checks both of them before touching any leaf.
            DBAspectRoot = null;
            DBAspectSub = null;

            AspectValueUpdatedRegistered = false;
            // The handler is only created here. It is attached in Initialize_Client.
            NotifyAspectValueUpdated = DB_Radeon3D_AspectValueUpdated;

            // Matches the field's starting value. The first update that reports another state
            // therefore hides the built leaves.
            availabilityStatus = CurrentAvailability.Available;
            CfxPSRequestRebootDialog = iDBForm_RebootAfterComponentUpdated;
        }

        /// <summary>
        /// Checks visibility and creates SAspect(=Supervisor-Aspect) and DB_Aspect(=Dashboard-Page) for each available GPU.
        /// </summary>
        /// <param name="adapter"> 
        /// The adapter for which this graphics Aspect should be checked.
        /// </param>
        //---------------------------------------------------------------------------------------
        public static void Check(HAdapter adapter)
        {
            if (adapter == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("adapter");
            }

            // Null when the caste is not a graphics caste. In that case only the base aspect with
            // AspectType.Normal is considered.
            IGraphicsCaste igcaste = adapter.Caste.SCaste.ICaste as IGraphicsCaste;
            
            // instanceNames and listOfAspect are paired by index. The empty name always stands for
            // the base aspect, and a second name is added only in the dynamic PX iGPU case.
            List<string>     instanceNames = new List<string>();
            List<AspectType> listOfAspect  = new List<AspectType>();
            instanceNames.Add(string.Empty);

            try
            {
                if (igcaste != null)
                {
                    BDFAdapter iPxLinkGPU    = new BDFAdapter();
                    BDFAdapter dPxLinkGPU    = new BDFAdapter();
                    bool       pxEnabled     = false;
                    bool       dynamicMode   = false;
                    PowerXpressLinkMethods m = PowerXpressLinkMethods.NotAvailable;
                    // Fills the BDF of both link GPUs and the dynamic flag, and returns whether a
                    // PX link is enabled.
                    pxEnabled = igcaste.GetPxLinkInfo(ref m, ref iPxLinkGPU.BDF, ref dPxLinkGPU.BDF, ref dynamicMode);// at least on acpi check.

                    // Only a dynamic link counts. A PX link that is not dynamic leads to a Normal
                    // page.
                    pxEnabled = pxEnabled && dynamicMode;
                    // is PX C and D platform and this instance is the iGPU?
                    if (pxEnabled == true
                        && iPxLinkGPU.BDF.BusNo == (adapter.SAdapter as SGraphicsAdapter).BDF.BusNo)
                    {
                        //if yes, instanceNames contains "" and the dGPU name
                        listOfAspect.Add(AspectType.AspectForPxiGPUInDynamic);
                        // Example: with a dynamic link and this adapter on the iGPU's bus number,
                        // the lists become ["", DGPUFName] and [iGPU type, dGPU type]. The loop
                        // below can then create two pages on the same adapter.
                        instanceNames.Add(SRadeon3D.DGPUFName);

                        // second instance for the dGPU
                        listOfAspect.Add(AspectType.AspectForPxdGPUInDynamic);
                    }
                    else
                    {
                        listOfAspect.Add(AspectType.Normal);
                    }
                }
                else
                {
                    listOfAspect.Add(AspectType.Normal);   
                }

                // Each name is resolved on the adapter. A page is created only when that aspect
                // exists and its VisibleToPRIRETIA is true, so a dGPU name without a matching
                // aspect creates nothing.
                for (int instNameCnt = 0; instNameCnt < instanceNames.Count; instNameCnt++)
                {
                    // Test if this aspect exist on this adapter
                    SRadeon3D sRadeon3DAspect = adapter.SAdapter.IAdapter.GetSAspect(SRadeon3D.AspectName + instanceNames[instNameCnt]) as SRadeon3D;
                    if (sRadeon3DAspect != null && sRadeon3DAspect.VisibleToPRIRETIA)
                    {
                        DB_Radeon3D newDBAspectRadeon3D = new DB_Radeon3D(adapter, sRadeon3DAspect, instanceNames[instNameCnt], listOfAspect[instNameCnt]);
                        // The new page is recorded only when the adapter keeps an aspect list.
                        if (adapter.AspectList != null)
                        {
                            adapter.AspectList.Add(newDBAspectRadeon3D);
                        }
                    }
                }
            }
            catch (Exception f)
            {
                // Any exception is logged and swallowed, including one raised by the
                // SGraphicsAdapter cast. Pages already added stay in place, and the remaining
                // names are not processed.
                LogMessages.LogError("GetSAspect(Radeon3D) threw Exception: " + f.Message);
            }
    }
        #endregion
        #region  unchanged

        /// <summary> Update(Add) client hotkeys localizations </summary>
        //---------------------------------------------------------------------------------------
        public override void Initialize_Client()
        {
            // The flag prevents the same handler from being attached twice to ValueUpdated.
            if (AspectValueUpdatedRegistered == false)
            {
                ValueUpdated += NotifyAspectValueUpdated;
                AspectValueUpdatedRegistered = true;
            }


            // The hotkey keys are created again on every initialization, replacing the shared
            // static keys.
            CreateLocalizationForHotkeys();
            // Lets the form ask this page whether a reboot is needed after a component update.
            DBUI.IDBForm.RebootAfterComponentUpdated += CfxPSRequestRebootDialog;
        }

        //---------------------------------------------------------------------------------------
        /// <summary> Clean client </summary>
        public override void Destroy_Client()
        {
            // Detaches only if Initialize_Client attached the handler.
            if (AspectValueUpdatedRegistered == true)
            {
                ValueUpdated -= NotifyAspectValueUpdated;
                AspectValueUpdatedRegistered = false;
            }

            DBUI.IDBForm.RebootAfterComponentUpdated -= CfxPSRequestRebootDialog;

            // Each controller is torn down and then nulled, so the next PrepareForBuild creates
            // fresh ones.
            if (dbPreviewController != null) { dbPreviewController.Destroy_Client(); }
            if (dbNoPreviewController != null) { dbNoPreviewController.Destroy_Client(); }
            if (dbNotAvailableController != null) { dbNotAvailableController.Destroy_Client(); }
            dbPreviewController = null;
            dbNoPreviewController = null;
            dbNotAvailableController = null;
        }

        //---------------------------------------------------------------------------------------
        /// <summary> clean static variables </summary>
        public static void Cleanup_Client()
        {
            // Assigning null disposes the shared holder through the setter, and the next read
            // creates a new one. Static data of the three controller classes is released after it.
            stringHolder = null;
            DB_PreviewController.Cleanup_Client();
            DB_NoPreviewController.Cleanup_Client();
            DB_NotAvailableController.Cleanup_Client();
        }

        //---------------------------------------------------------------------------------------
        /// <summary> building tree form this aspect </summary>
        /// <param name="treeRoot">Tree Root</param>
        public override void BuildTreeForAdvancedView(IDBTreeNodeRoot treeRoot)
        {
            // A null root throws through the logging helper. Otherwise the root is stored so the
            // update handler knows a tree exists.
            if (treeRoot == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("treeRoot");
            }
            else
            {
                DBAspectRoot = treeRoot;
            }

            // Declared outside the try block so the catch block can hide whichever sub nodes were
            // created.
            IDBTreeNodeSub DBTreeNodeSubImageQuality = null;
            IDBTreeNodeSub DBTreeNodeSubGraphicsPerformance = null;
            try
            {
                // supportCount counts supported preview features. supportCountEX is the next free
                // slot in PreviewLeafList.
                int supportCount = 0;
                int supportCountEX = 0;

                // The order matters. Controllers must exist before leaves are added, featuresList
                // must be filled before keys are created, and keys must exist before they are
                // registered.
                PrepareForBuild();
                
                //test which Tree will be build
                CheckFeatureSupported();

                CreateLocalizationKeys();
                AddLocalizationKeys();

                UInt16 i;

                //test how many features supported?
                for (i = 0; i < featuresList.Length; i++)
                {
                    // Counts only slots that are supported, named and handled by the Preview
                    // controller.
                    if (featuresList[i].featureSupported && featuresList[i].nameFeature != null)
                    {
                        if (featuresList[i].whichController == ControllerType.Preview)
                            supportCount++;
                    }
                }

                // When no preview feature is supported, nothing is added to the tree at all. This
                // also applies to the workstation and standard layouts, which would show only the
                // NP leaf.
                if (supportCount == 0)
                    return;

                UserType userType = treeRoot.UserType;

                // Three layouts follow. A workstation puts the NP leaf under SUB_FIREPRO, nested
                // under SUB_GRAPHICSPERFORMANCE for advanced users. Other standard users get the
                // NP leaf under SUB_3D. Other advanced users get preview leaves split between
                // performance and image-quality sub nodes under SUB_3D.
                if (IsWorkStation_)
                {
				//Graphics Performance Sub Tree for advanced users
				IDBTreeNodeSub uSub;
				
				uSub = treeRoot.Add(DBTreeNodes.SUB_FIREPRO);
			

				if (uSub != null)
				{
					uSub.Visible = true;
					// For advanced users uSub is replaced by the nested node. The leaves and the
					// visibility handling below then apply to that node rather than to
					// SUB_FIREPRO.
					if (userType == UserType.Advanced)
					{
						uSub = uSub.Add(DBTreeNodes.SUB_GRAPHICSPERFORMANCE);
				    }                          
                
					if (uSub != null)
					{
						uSub.Visible = true;						

						for (i = 0; i < featuresList.Length; i++)
						{
							if (featuresList[i].featureSupported && featuresList[i].nameFeature != null)
							{
								// Only NoPreview slots get leaves in this layout. Only the NP slot
								// uses that controller, so at most one leaf is created.
								switch (featuresList[i].whichController)
								{
									case ControllerType.NoPreview:										  
									NoPreviewLeafWS = uSub.Add( featuresList[i].leafID,this,dbNoPreviewController, npHelp);
 
									if (NoPreviewLeafWS != null)
									{
										NoPreviewLeafWS.Visible = true;
																			
										NoPreviewLeafWS.LeafNode.Visible = true;
										AddKeywords(NoPreviewLeafWS, featuresList[i].nameFeature);
									}
									break;
								}
							}
						}
						// Without a leaf the node is hidden and DBAspectSub stays null, so later
						// availability updates leave this layout alone.
						if (NoPreviewLeafWS == null)
						{
							uSub.Visible = false;
						}
						else
						{
							DBAspectSub = uSub;
						}
					}
				}					
						
                }
                else if (userType == UserType.Standard)
                {
                    //Standard Users : if "Graphics Performance" Not Supported, skip to create this subNode
                    IDBTreeNodeSub SubGraphicsPerformance;
                    // Standard users get the same single NP leaf, directly under SUB_3D.
                    SubGraphicsPerformance = treeRoot.Add(DBTreeNodes.SUB_3D);

                    if (SubGraphicsPerformance != null)
                    {
                        SubGraphicsPerformance.Visible = true;

                        for (i = 0; i < featuresList.Length; i++)
                        {
                            if (featuresList[i].featureSupported && featuresList[i].nameFeature != null)
                            {
                                switch (featuresList[i].whichController)
                                {
                                    case ControllerType.NoPreview:
                                        // The leaf uses the shared NoPreview controller and the
                                        // npHelp topic.
                                        NoPreviewLeaf = SubGraphicsPerformance.Add( featuresList[i].leafID,this,dbNoPreviewController, npHelp);

                                        if (NoPreviewLeaf != null)
                                        {
                                            NoPreviewLeaf.Visible = true;
                                            NoPreviewLeaf.LeafNode.Visible = true;
                                            AddKeywords(NoPreviewLeaf, featuresList[i].nameFeature);
                                        }
                                        break;
                                }
                            }
                        }
                        // Without a leaf the sub node is hidden and not recorded in DBAspectSub.
                        if (NoPreviewLeaf == null)
                        {
                            SubGraphicsPerformance.Visible = false;
                        }
                        else
                        {
                            DBAspectSub = SubGraphicsPerformance;
                        }
                    }
                }
                else
                {
                    IDBTreeNodeSub SubGeneral3DSettings;
                    SubGeneral3DSettings = treeRoot.Add(DBTreeNodes.SUB_3D);

                    if (SubGeneral3DSettings != null)
                    {
                        SubGeneral3DSettings.Visible = true;

                        // Both sub nodes are requested before any feature is checked. Each one is
                        // set visible only when a leaf is placed under it.
                        DBTreeNodeSubGraphicsPerformance = SubGeneral3DSettings.Add(DBTreeNodes.SUB_3D_PERFORMANCE);
                        DBTreeNodeSubImageQuality = SubGeneral3DSettings.Add(DBTreeNodes.SUB_3D_IMAGEQUALITY);

                        // DBAspectSub is recorded when at least one of the two sub nodes exists.
                        if ((DBTreeNodeSubGraphicsPerformance == null) && (DBTreeNodeSubImageQuality == null))
                        {
                            SubGeneral3DSettings.Visible = false;
                        }
                        else
                        {
                            DBAspectSub = SubGeneral3DSettings;
                            // Sized to supportCount from the counting loop, so each supported
                            // preview feature has a slot.
                            PreviewLeafList = new IDBTreePage[supportCount];

                            for (i = 0; i < featuresList.Length; i++)
                            {
                                string featureName = featuresList[i].nameFeature;
                                if (featuresList[i].featureSupported && featuresList[i].nameFeature != null)
                                {
                                    switch (featuresList[i].whichController)
                                    {
                                        case ControllerType.Preview:
                                            if (DBTreeNodeSubImageQuality != null)
                                            {
                                                // AA, AAA, AAMode and AF go under image quality. ST
                                                // and TL go under performance. A preview name in
                                                // neither group gets no leaf and uses no slot.
                                                if (featuresRequest[1] == featureName //AA
                                                    || featuresRequest[2] == featureName   //AAA
                                                    || featuresRequest[3] == featureName   //AAMode
                                                    || featuresRequest[4] == featureName)  //AF
                                                {
                                                    DBTreeNodeSubImageQuality.Visible = true;
                                                    // The new leaf takes the current free slot. A
                                                    // feature matches at most one of the two groups, so
                                                    // a slot is written only once.
                                                    PreviewLeafList[supportCountEX] =
                                                        DBTreeNodeSubImageQuality.Add(featuresList[i].leafID, this, dbPreviewController, featuresList[i].helpPath);
                                                }
                                            }
                                            if (DBTreeNodeSubGraphicsPerformance != null)
                                            {
                                                if (featuresRequest[0] == featureName //ST
                                                    || featuresRequest[5] == featureName) //TL
                                                {
                                                    DBTreeNodeSubGraphicsPerformance.Visible = true;
                                                    PreviewLeafList[supportCountEX] =
                                                        DBTreeNodeSubGraphicsPerformance.Add(featuresList[i].leafID, this, dbPreviewController, featuresList[i].helpPath);
                                                }
                                            }

                                            // supportCountEX advances only when a leaf was
                                            // created, so the slots fill from zero without gaps.
                                            // Example: with ST, AA and AF supported, ST takes slot
                                            // 0 under performance, AA slot 1 and AF slot 2 under
                                            // image quality.
                                            if (PreviewLeafList[supportCountEX] != null)
                                            {
                                                PreviewLeafList[supportCountEX].Visible = true;
                                                PreviewLeafList[supportCountEX].LeafNode.Visible = true;
                                                AddKeywords(PreviewLeafList[supportCountEX], featuresList[i].nameFeature);
                                                supportCountEX++;
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Hides every leaf and sub node created so far and clears DBAspectSub so the
                // update handler leaves them hidden. It then logs and rethrows the error wrapped
                // in an ApplicationException.
                if (NoPreviewLeafWS != null)
                {
                    NoPreviewLeafWS.Visible = false;
                    NoPreviewLeafWS.LeafNode.Visible = false;
                }

                if (PreviewLeafList != null)
                {
                    foreach (IDBTreePage page in PreviewLeafList)
                    {
                        if (page != null)
                        {
                            page.Visible = false;
                        }
                    }
                }
                if (NoPreviewLeaf != null)
                {
                    NoPreviewLeaf.Visible = false;
                }

                if (DBTreeNodeSubImageQuality != null)
                {
                    DBTreeNodeSubImageQuality.Visible = false;
                }

                if (DBTreeNodeSubGraphicsPerformance != null)
                {
                    DBTreeNodeSubGraphicsPerformance.Visible = false;
                }

                if (DBAspectSub != null)
                {
                    DBAspectSub = null;
                }
                // rethrow exception:
                string logString = "Building the tree failed";
                LogMessages.Exception(ex, logString);
                throw new ApplicationException(logString, ex);
            }
        }

        //-----------------------------------------------------------------------------
        private void AddKeywords(IDBTreePage page, string featureName)
        {
            {
                // Adds one search keyword per known feature code. Names not listed here add none,
                // such as the "3D" name of the NA slot.
                switch (featureName)
                {
                    case "ST":
                        page.AddKeyWord(Radeon3D.Performance3DStandard3DKeyWord);
                        break;
                    case "AA":
                        page.AddKeyWord(Radeon3D.ImageQuality3DAntialiasingKeyWord);
                        break;
                    case "AAA":
                        page.AddKeyWord(Radeon3D.ImageQuality3DAdaptiveAntiAliasingKeyWord);
                        break;
                    case "AAMode":
                        page.AddKeyWord(Radeon3D.ImageQuality3DAntialiasingModeKeyWord);
                        break;
                    case "AF":
                        page.AddKeyWord(Radeon3D.ImageQuality3DAnisotropicFilteringKeyWord);
                        break;
                    case "AI":
                        page.AddKeyWord(Radeon3D.Performance3DCatalystAIKeyWord);
                        break;
                    case "TL":
                        page.AddKeyWord(Radeon3D.Performance3DMipMapKeyWord);
                        break;
                    case "NP":
                        page.AddKeyWord(Radeon3D.Performance3D3DAllSettingsKeyWord);
                        break;
                }
            }
        }

        public override void Destroy()
        {
            // featuresList exists only after a build has run. Hotkey references are dropped in any
            // case.
            if (featuresList != null)
            {
                DestroyLocalizationKeys();
            }
            DestroyLocalizationForHotkeys();
        }

        public static void Cleanup()
        {
        }

        /// <summary>
        /// Creates each controller only when it is missing, so repeated builds reuse them until
        /// Destroy_Client nulls them.
        /// </summary>
        private void PrepareForBuild()
        {
            //Register the ViewModel with the controller
            if (dbPreviewController == null)
            {
                dbPreviewController = new DB_PreviewController(MAIN_FORM, this, aspectName);                
            }

            if (dbNoPreviewController == null)
            {
                dbNoPreviewController = new DB_NoPreviewController(MAIN_FORM, this, aspectName);
            }

            if (dbNotAvailableController == null)
            {
                dbNotAvailableController = new DB_NotAvailableController(MAIN_FORM, this);
            }
        }

        /// <summary>
        /// Rebuilds the fixed feature table. On any exception it logs and returns false, leaving
        /// the table partly filled.
        /// </summary>
        private bool CheckFeatureSupported()
        {
            try
            {
                // check Name of feature supported what GPU
                // if don't match, don't add it to List

				string aspectType = strLeaf3D_;
				
                // The Normal type keeps the plain prefix. The two dynamic PX types append their
                // GPU suffix, which keeps the leaf IDs of two pages on one adapter apart.
                switch (aspectType_)
                {
                    case AspectType.AspectForPxiGPUInDynamic:
                        aspectType += SRadeon3D.IGPUFName;
                        break;
                    case AspectType.AspectForPxdGPUInDynamic:
                        aspectType += SRadeon3D.DGPUFName;
                        break;
                }

                // A new table is created on every build, so supported flags and localization keys
                // from an earlier build do not carry over.
                featuresList = new FeatureItem[SAspect.Features.Length];
                for (int i = 0; i < SAspect.Features.Length; i++)
                {
                    // Feature instance names map to fixed slots, and the supported flag is copied
                    // from the feature's VisibleToPRIRETIA. Unknown names are ignored. Any slot
                    // that no name matched keeps a null nameFeature, and later loops skip it.
                    switch (SAspect.Features[i].InstanceName)
                    {
                        case "Main3D":                                 // Standard 3D settings
                            featuresList[0].nameFeature = featuresRequest[ST];
                            featuresList[0].featureSupported = SAspect.Features[i].VisibleToPRIRETIA;
                            featuresList[0].whichController = ControllerType.Preview;
                            featuresList[0].helpPath = stHelp;
							featuresList[0].leafID = aspectType + featuresRequest[ST];
							break;
                        case "AntiAlias":                              // Anti Aliasing
							featuresList[1].nameFeature = featuresRequest[AA];
							featuresList[1].featureSupported = SAspect.Features[i].VisibleToPRIRETIA;
							featuresList[1].whichController = ControllerType.Preview;
							featuresList[1].helpPath = aaHelp;
							featuresList[1].leafID = aspectType + featuresRequest[AA];
							break;
                        case "ASTT":                                  // Adaptive Anti Aliasing
							featuresList[2].nameFeature = featuresRequest[AAA];
							featuresList[2].featureSupported = SAspect.Features[i].VisibleToPRIRETIA;
							featuresList[2].whichController = ControllerType.Preview;
							featuresList[2].helpPath = aaaHelp;
							featuresList[2].leafID = aspectType + featuresRequest[AAA];
							break;
                        case "ASE":                                   // Anti Aliasing Mode
							featuresList[3].nameFeature = featuresRequest[AAMode];
							featuresList[3].featureSupported = SAspect.Features[i].VisibleToPRIRETIA;
							featuresList[3].whichController = ControllerType.Preview;
							featuresList[3].helpPath = aaModeHelp;
							featuresList[3].leafID = aspectType + featuresRequest[AAMode];
							break;
                        case "AnisoType":                             // Anisotropic Filtering
							featuresList[4].nameFeature = featuresRequest[AF];
							featuresList[4].featureSupported = SAspect.Features[i].VisibleToPRIRETIA;
							featuresList[4].whichController = ControllerType.Preview;
							featuresList[4].helpPath = afHelp;
							featuresList[4].leafID = aspectType + featuresRequest[AF];
                            break;
                        case "TextureLod":                                // Texture LOD
							featuresList[5].nameFeature = featuresRequest[TL];
							featuresList[5].featureSupported = SAspect.Features[i].VisibleToPRIRETIA;
							featuresList[5].whichController = ControllerType.Preview;
							featuresList[5].helpPath = tlHelp;
							featuresList[5].leafID = aspectType + featuresRequest[TL];
                            break;
                    }
                }
                // The NP slot comes from the aspect's isNoPreviewSupported rather than from a
                // feature entry.
                featuresList[NP].nameFeature = featuresRequest[NP];
                featuresList[NP].featureSupported = sAspect3D.isNoPreviewSupported;
                featuresList[NP].whichController = ControllerType.NoPreview;
                featuresList[NP].helpPath = npHelp;
				featuresList[NP].leafID = aspectType + featuresRequest[NP];

                // NA is always marked supported and uses the NotAvailable controller. No build
                // branch adds a leaf for it, but its localization keys are still created and
                // registered.
                featuresList[NA].nameFeature = aspName;
                featuresList[NA].featureSupported = true;
                featuresList[NA].whichController = ControllerType.NotAvailable;
                featuresList[NA].helpPath = npHelp;
				featuresList[NA].leafID = aspectType + featuresRequest[NA];
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
                return false;
            }
            return true;
        }

        private void CreateLocalizationKeys()
        {
            // Both keys of a named slot get the same path of caste name, aspect name and feature
            // name. Existing keys are kept, so calling this again creates nothing new.
            for (int row = 0; row < featuresList.Length; row++)
            {
                if (featuresList[row].keyLocalization == null && featuresList[row].nameFeature != null)
                {
                    featuresList[row].keyLocalization = Localisations.NewILocalisationKey(new string[] { casteName, aspectName, featuresList[row].nameFeature });
                }
                if (featuresList[row].keyLocalization2 == null && featuresList[row].nameFeature != null)
                {
                    featuresList[row].keyLocalization2 = Localisations.NewILocalisationKey(new string[] { casteName, aspectName, featuresList[row].nameFeature });
                }
            }
        }

        private void DestroyLocalizationKeys()
        {
            // Clears both keys of every slot, so the next CreateLocalizationKeys call creates new
            // ones.
            for (int i = 0; i < featuresList.Length; i++)
            {
                if (featuresList[i].keyLocalization != null)
                {
                    featuresList[i].keyLocalization = null;
                }
                if (featuresList[i].keyLocalization2 != null)
                {
                    featuresList[i].keyLocalization2 = null;
                }
            }
        }

        private void AddLocalizationKeys()
        {
            // Without a form nothing is registered, though the keys still exist.
            IDBForm UI = DBUI.IDBForm;
            if (UI != null)
            {
                for (int row = 0; row < featuresList.Length; row++)
                {
                    // Only supported, named slots get their text registered, and the feature code
                    // itself is used as the text.
                    if (featuresList[row].featureSupported == true && featuresList[row].nameFeature != null)
                    {
                        UI.AddLocalisation(featuresList[row].keyLocalization, featuresList[row].nameFeature);
                        UI.AddLocalisation(featuresList[row].keyLocalization2, featuresList[row].nameFeature);
                    }
                }
            }
        }


        private void CreateLocalizationForHotkeys()
        {
            //Get English String
            hkRestoreBalancedText = Radeon3D.lblstrHKRB;
            hkRestorePerformanceText = Radeon3D.lblstrHKRP;
            hkRestoreQualityText = Radeon3D.lblstrHKRQ;

            //Create Keys
            hkRestoreBalancedKey = Localisations.NewILocalisationKey(new string[] { casteName, aspectName, "Restore balanced setting" });
            hkRestorePerformanceKey = Localisations.NewILocalisationKey(new string[] { casteName, aspectName, "Restore optimal performance setting" });
            hkRestoreQualityKey = Localisations.NewILocalisationKey(new string[] { casteName, aspectName, "Restore optimal quality setting" });

            // The node-title key has only the caste and aspect names in its path, unlike the three
            // restore keys.
            hk3DNameKey = Localisations.NewILocalisationKey(new string[] { casteName, aspectName });

            //Register with IDBForm
            IDBForm UI = DBUI.IDBForm;
            if (UI != null)
            {
                UI.AddLocalisation(hkRestoreBalancedKey, hkRestoreBalancedText);
                UI.AddLocalisation(hkRestorePerformanceKey, hkRestorePerformanceText);
                UI.AddLocalisation(hkRestoreQualityKey, hkRestoreQualityText);
                
                //If Workstation, change left node name to "3D Settings" only
                //Flag set when tree created becasue due to thin client need SAdap to be SGraphicsAdapter
                if (IsWorkStation_)
                {
                    // A workstation's node is titled with the NP leaf title. Otherwise the SUB_3D
                    // title is used.
                    UI.AddLocalisation(hk3DNameKey, Navigation.Leaf_3D_NP_Title);
                }
                else
                {
                    UI.AddLocalisation(hk3DNameKey, Navigation.Sub_3D_Title);
                }
            }
        }

        private void DestroyLocalizationForHotkeys()
        {
            // Drops the hotkey references held in these fields. The next
            // CreateLocalizationForHotkeys call creates new keys.
            hkRestoreBalancedKey = null;
            hkRestorePerformanceKey = null;
            hkRestoreQualityText = null;
        }
        #endregion
        #region Update Aspect available
        //-----------------------------------------------------------------------------
        /// <summary>Shows or hides the pages when the aspect is updated externally.</summary>
        /// <param name="newSCCAA">The updated SCCAA object of this aspect.</param>
        private void DB_Radeon3D_AspectValueUpdated(INamed sender, SCCAA newSCCAA)
        {
            DB_Radeon3D aspect = this;
            SAspect newSASpect = newSCCAA as SAspect;

            // Send feature information of feature to the corresponding preview class.
            try
            {
                // A payload that is not an SAspect is ignored.
                if (newSASpect != null)
                {
                    // A payload that is an SAspect but not an SRadeon3D sets sAspect3D to null.
                    // Reading its availability then throws, and the catch block logs the error.
                    aspect.sAspect3D = newSASpect as SRadeon3D;

                    // process availablity change
                    if (aspect.sAspect3D.currentAvailability != availabilityStatus)
                    {

                        // Acts only when the state changes. For example, Available to any other
                        // state hides the leaves, and a repeated report of that same state does
                        // nothing. Moving between two non-available states only updates the stored
                        // status.
                        if (aspect.sAspect3D.currentAvailability == CurrentAvailability.Available)
                        {
                            availabilityStatus = CurrentAvailability.Available;

                            // Leaves are touched only after a build has recorded both the root and
                            // a sub node.
                            if (DBAspectRoot != null && DBAspectSub != null)
                            {
                                if (PreviewLeafList != null)
                                {
                                    // Only the page itself is shown again. The LeafNode visibility
                                    // set during the build is not changed.
                                    foreach (IDBTreePage page in PreviewLeafList)
                                    {
                                        if (page != null)
                                        {
                                            page.Visible = true;
                                        }
                                    }
                                }

                                if (NoPreviewLeaf != null)
                                {
                                    NoPreviewLeaf.Visible = true;
                                }

                                if (NoPreviewLeafWS != null)
                                {
                                    NoPreviewLeafWS.Visible = true;
                                }
                            }
                        }
                        else
                        {
                            // Any state other than Available is stored as it is and hides the
                            // pages.
                            availabilityStatus = aspect.sAspect3D.currentAvailability;

                            if (DBAspectRoot != null && DBAspectSub != null)
                            {
                                if (PreviewLeafList != null)
                                {
                                    foreach (IDBTreePage page in PreviewLeafList)
                                    {
                                        if (page != null)
                                        {
                                            page.Visible = false;
                                        }
                                    }
                                }

                                if (NoPreviewLeaf != null)
                                {
                                    NoPreviewLeaf.Visible = false;
                                }

                                if (NoPreviewLeafWS != null)
                                {
                                    NoPreviewLeafWS.Visible = false;
                                }                                
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a failed update leaves visibility as it
                // was.
                string logMsg = "aspect value update failed!";
                LogMessages.Exception(ex, logMsg);
            }
        }
        #endregion

        /// <summary>
        /// Called by the form after a component update. It returns Yes only when the aspect reports
        /// that a reboot is required.
        /// </summary>
        private RebootAction iDBForm_RebootAfterComponentUpdated()
        {
            RebootAction rebootAction = RebootAction.No;

            if (SAspect.IAspect.IsRebootRequire())
            {
                rebootAction = RebootAction.Yes;
            }

            return rebootAction;
        }
    }
}
