using System;
using System.Windows.Forms;
using System.Drawing;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.OverDrive2.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.OverDrive2.Graphics.Dashboard
{
    /// <summary>
    /// Handles initialization and cleanup of this plugin.
    /// </summary>
    public sealed class DB_OverDrive2 : DBAspect
    {
        /// <summary>
        /// Base name of the main form of this plugin.
        /// </summary>
        private const string MAIN_FORM = "Main Form";

        /// <summary> The ILocalisationKey to the string version of the advanced tree root leaf text </summary>
        private static ILocalisationKey advTreeTextRootLeafKey = null;
        /// <summary> The ILocalisationKey to the string version of aspect name </summary>
        private static ILocalisationKey aspectNameKey = null;
        /// <summary> The ILocalisationKey to the string version of HK_Enable_OverDrive(TM) </summary>
        private static ILocalisationKey hkEnableOverDriveKey = null;
        /// <summary> The ILocalisationKey to the string version of HK_Disable_OverDrive(TM) </summary>
        private static ILocalisationKey hkDisableOverDriveKey = null;
        /// <summary> The name of this Aspect's root leaf </summary>
        private const string ADV_NAME_ROOT_LEAF = "ADV: OVERDRIVE2 (root)";
        /// <summary> The name of this Aspect's help html </summary>
        private const string HELP_FILE_NAME = "kei1184002397939";

        /// <summary> The banner text for this Aspect </summary>
        private string advBannerTextRootLeaf = null;
        /// <summary> The banner image for this Aspect </summary>
        private Image advBannerImageRootLeaf = null;
        /// <summary> The advanced tree text for this Aspect </summary>
        private string advTreeTextRootLeaf = null;
        /// <summary> The advanced tree icon for this Aspect </summary>
        private Icon advTreeIconRootLeaf = null;

        /// <summary> Information gotten from the localised resource </summary>
        private StringHolder stringHolder = null;

        /// <summary> The client area panel passed from the dashboard </summary>
        private Panel drawArea = null;

        /// <summary> The main tab control for this plugin. </summary>
        private DB_OverDrive2Control myDBControlMainController = null;

        // Although it would be nice to return the static classes to their 
        // "new" state when the library is terminated, the 
        // static data member cleanups are being called before the dashboard is
        // done, thereby clobbering the data needed by the dashboard to finish properly.
                
        /// <summary>
        /// Constructs the Aspect, given data from its caste.
        /// This will cause the first static construction of this aspect,
        /// allowing static data to be loaded for this DLL.
        /// </summary>
        /// <param name="adapter_">
        /// The adapter that declared this Aspect.
        /// </param>
        /// <param name="sOverDrive2_">
        /// The OverDrive2 SAspect that is the basis of this Aspect.
        /// </param>
        internal DB_OverDrive2(
            HAdapter adapter_, 
            SOverDrive2 sOverDrive2_ )
            : base(
                SOverDrive2.AspectName, 
                adapter_, 
                SGraphicsCaste.CasteName
                      )
        {
            if( null == sOverDrive2_ )
            {
                LogMessages.ReportNullArgumentAndThrowException( 
                    "sOverDrive2" );
            }
            SAspect = sOverDrive2_;

            // Build the advanced tree text for this Aspect
            string caste          =
                SGraphicsCaste.CasteName;
            string overDriveName  = SOverDrive2.AspectName; 

            // The keys are static and built only by the first instance, so every later adapter
            // shares the same key objects. Only Cleanup resets them, after which the next
            // constructor builds them again.
            if( null == advTreeTextRootLeafKey )
            {
                advTreeTextRootLeafKey =
                    Localisations.NewILocalisationKey( caste, 
                                                       overDriveName,
                                                       ADV_NAME_ROOT_LEAF );
            }

            if( null == aspectNameKey )
            {
                // this gets sent to the IDBTab for plugin-specific 
                // localisations
                aspectNameKey = 
                    Localisations.NewILocalisationKey( caste, 
                                                       overDriveName );
            }


            if( null == hkEnableOverDriveKey )
            {
                hkEnableOverDriveKey =
                    Localisations.NewILocalisationKey( caste, 
                                                       overDriveName, 
                                                       "Enable OVERDRIVE(tm)" );
            }

            if( null == hkDisableOverDriveKey )
            {
                hkDisableOverDriveKey =
                    Localisations.NewILocalisationKey( caste, 
                                                       overDriveName, 
                                                       "Disable OVERDRIVE(tm)" );
            }
        }

        /// <summary>
        /// Check to see if the provided adapter should have the SOverDrive2 added. If so,
        /// add it to the provided Adapter and initialize it.
        /// Must have an adapter descriptor to be able to determine if it is OverDrive2
        /// compliant. 
        /// </summary>
        /// <param name="adapter">Add this plugin to the adapter if appropriate.</param>
        static public void Check( HAdapter adapter )
        {
            if( null == adapter )
            {
                LogMessages.ReportNullArgumentAndThrowException( "adapter" );
            }

            try
            {
                // The aspect's existance is tied to the existance of the 
                // adapter. Therefore, even if the SAspect exists, the HAspect
                // is null (or doesn't exist yet in the HAdapter's aspect list)
                // we still have to create it.

                // Get the s section
                SOverDrive2 sOverDrive2 = 
                    adapter.SAdapter.IAdapter.GetSAspect( SOverDrive2.AspectName ) 
                    as SOverDrive2;

                // The plugin is added only when the SAspect exists and is marked visible.
                // Otherwise the adapter gets no aspect, and no error is raised.
                if( ( null != sOverDrive2 ) && sOverDrive2.VisibleToPRIRETIA )
                {
                    // Create plugin
                    DB_OverDrive2 db_overDrive = 
                        new DB_OverDrive2( adapter, sOverDrive2 );

                    // Add the plugin to the collection of plugins for this
                    // adapter
                    adapter.AspectList.Add( db_overDrive );
                }
            }
            catch( Exception e )
            {
                // Any failure, including a failure inside the constructor, is reported and
                // rethrown, so the adapter is left without this aspect.
                LogMessages.ReportExceptionAndThrowException( e );
            }
        }

        /// <summary>
        /// Destroys the information used for the adapter before being removed.
        /// </summary>
        public override void Destroy()
        {
        }

        /// <summary>
        /// Removes any persistent data stored by this process.
        /// </summary>
        public static void Cleanup()
        {
            // Resetting the keys to null makes the next constructed instance create them again.
            // Call this only after the dashboard no longer needs the localisations, since
            // instances still alive keep using these shared keys.
            advTreeTextRootLeafKey = null;
            aspectNameKey = null;
            hkEnableOverDriveKey = null;
            hkDisableOverDriveKey = null;
        }

        /// <summary>
        /// Do any client specific intialization.
        /// In this case, we get the information from the local resources.
        /// </summary>
        /// <param name="plugInPanel_">The Panel where the client should draw
        /// his controls</param>
        public override void Initialize_Client( Panel plugInPanel_ )
        {
            if( null == plugInPanel_ )
            {
                LogMessages.ReportNullArgumentAndThrowException( "plugInPanel" );
            }

            string strMenuName = null;
            string strBannerText = null;

            // The panel is stored before any resource lookups, so PrepareForBuild can pass it to
            // the controller even if a later step fails.
            drawArea = plugInPanel_;

            stringHolder = new StringHolder();

            try
            {
                strBannerText = stringHolder.lblstrBannerText.Text;

                advBannerImageRootLeaf = 
                    stringHolder.pbBannerImage.BackgroundImage;

                Bitmap bitmap = stringHolder.ilNodeImage.Images[0] as Bitmap;
                
                // Icon.FromHandle does not take ownership of the HICON from GetHicon, so the icon
                // handle is not released when the Icon is disposed. Images[0] must exist and be a
                // Bitmap, or the failed cast leaves bitmap null and the exception is only logged
                // below.
                advTreeIconRootLeaf = Icon.FromHandle( bitmap.GetHicon() );

                strMenuName = stringHolder.lblstrMenuName.Text;

                bool hasBannerText = false;
                bool hasMenuText   = false;

                if( null != strBannerText &&
                    ! string.Equals(strBannerText, string.Empty ) )
                {
                    hasBannerText = true;
                }
                if( null != strMenuName &&
                    ! string.Equals(strMenuName, string.Empty ) )
                {
                    hasMenuText = true;
                }

                // if we have banner text and not menu text, use 
                // banner text
                if( hasBannerText && ( ! hasMenuText ) )
                {
                    strMenuName = strBannerText;
                }

                // if we have menu text and not banner text,
                // use menu text
                if( ! hasBannerText )
                {
                    if( hasMenuText )
                    {
                        strBannerText = strMenuName;
                    }
                }

                // if we have no text in either form, make up some text
                if( ! hasBannerText && ! hasMenuText )
                {
                    // Last ditch effort at string generation
                    strMenuName = strBannerText = "OVERDRIVE";
                }

                advBannerTextRootLeaf = strBannerText;
                advTreeTextRootLeaf = strMenuName;
                
                // Pass names to the IDBForm so that it may localise
                // The "(root)" key is added for the plugin's tree leaf,
                // while the localised name alone is used for the main tab control
                IDBForm dbForm = DBUI.IDBForm;
                
                // Add the hack value name
                dbForm.AddLocalisation( advTreeTextRootLeafKey, 
                                        advTreeTextRootLeaf );
                // Add the localised version of the name for the main Tab Page
                dbForm.AddLocalisation( aspectNameKey, 
                                        advTreeTextRootLeaf );
    
                // Add the hot key name strings
                dbForm.AddLocalisation( hkEnableOverDriveKey,
                                        stringHolder.lblStrHKActionEnable.Text );
                dbForm.AddLocalisation( hkDisableOverDriveKey,
                                        stringHolder.lblStrHKActionDisable.Text );
            }
            catch( Exception e )
            {
                // Failures here are only logged and not rethrown. Any fields not yet assigned keep
                // their previous values, or null, and the tree build later uses them as they are.
                LogMessages.Exception( e );
            }
        }

        /// <summary>
        /// Releases the client data created by the initialization and tree build.
        /// </summary>
        public override void Destroy_Client()
        {
            // The controller is destroyed before the holder and panel references are dropped,
            // because it was built from both of them.
            if( null != myDBControlMainController )
            {
                myDBControlMainController.Destroy_DB(); 
                myDBControlMainController = null;
            }

            stringHolder = null;
            drawArea = null;

            // clear data that just gets allocated again
            advBannerTextRootLeaf = null;
            advTreeTextRootLeaf = null;
        }

        /// <summary>
        /// Do any termintion cleanup that was done by the calls
        /// to initialize_client. The specific cleanups are done in 
        /// <see cref="DB_OverDrive2Control.Cleanup_DB()"/>.
        /// </summary>
        public static void Cleanup_DB()
        {
            // This forwards to the controller's static cleanup. It is separate from Cleanup, which
            // resets only this class's localisation keys.
            DB_OverDrive2Control.Cleanup_DB();
        }

        /// <summary>
        /// Add your tree information to the provided Aspect root node.
        /// </summary>
        /// <param name="aspectRoot_">Tree root node for your aspect.</param>
        public override void BuildTreeForAdvancedView(
            IDBTreeNodeRoot aspectRoot_)
        {
            if( null == aspectRoot_)
            {
                LogMessages.ReportNullArgumentAndThrowException( 
                    "aspectRoot" );
            }

            // Preparation runs before the try block, so a failure while creating the controller
            // propagates unwrapped. Failures in Add are reported and rethrown instead.
            PrepareForBuild();

            try
            {
                // Add the root-leaf and make sure it is visible
                aspectRoot_.Add(ADV_NAME_ROOT_LEAF,
                                true,
                                HideFromUI.NO,
                                advTreeTextRootLeaf,
                                advTreeIconRootLeaf,
                                ADV_NAME_ROOT_LEAF,
                                true,
                                myDBControlMainController,
                                advBannerTextRootLeaf, 
                                advBannerImageRootLeaf,
                                null,
                                HELP_FILE_NAME,
                                false).Visible = true;
            }
            catch( Exception e )
            {
                LogMessages.ReportExceptionAndThrowException( e );
            }
        }

        /// <summary>
        /// Prepare for the tree build.
        /// </summary>
        private void PrepareForBuild()
        {
            // The holder is created again if Destroy_Client cleared it, or if the tree is built
            // before Initialize_Client has run.
            if (null == stringHolder)
            {
                stringHolder = 
                    new StringHolder();
            }

            // main tab
            if ( null == myDBControlMainController ) 
            {
                // The controller is created only once per client session. drawArea can still be
                // null here if Initialize_Client has not run. Destroy_Client clears the controller
                // so that the next build creates a fresh one.
                myDBControlMainController = 
                    new DB_OverDrive2Control( MAIN_FORM, 
                                                stringHolder, 
                                                drawArea );
            }
        }
    }
}
