/*
 * Turns a graphics adapter's MultiVPU3 shared aspect into a dashboard entry with its own tree
 * leaf. Check creates the aspect only when the adapter is a graphics adapter, has the MultiVPU3
 * shared object and that object is visible, and then adds it to adapter.AspectList. Names,
 * localisation keys and the StringHolder live in static fields, so every instance shares them
 * until Cleanup and Cleanup_DB reset them. Initialize_Client must run before
 * BuildTreeForAdvancedView, because building passes the stored panel to the control, which rejects
 * a null panel. Destroy_Client releases only the per-instance control and panel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.MultiVPU3.Graphics.Shared;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.MultiVPU3.Graphics.Dashboard
{
    public sealed class DB_MultiVPU3 : DBAspect
    {
        //==============================
        // STANDARD INTERFACE

        /// <param name="adapter">Abstract representation of the adapter PlugIn</param>
        internal DB_MultiVPU3(HAdapter adapter, SMultiVPU3 sMultiVPU3Aspect)
            : base(SMultiVPU3.AspectName, adapter, SGraphicsCaste.CasteName)
        {
            // Cache names    
            string casteName_ = SGraphicsCaste.CasteName;
            string aspectName_ = SMultiVPU3.AspectName;

            // Store the shared copy of the aspect
            SAspect = sMultiVPU3Aspect;

            // Setup the Localisation keys     
            #region Localisation key
            if (AspectNameKey_ == null)
            {
                // Each key is created only while its static field is null, so later instances
                // reuse the first key; after Cleanup nulls the fields, the next construction
                // creates new ones.
                AspectNameKey_ = Localisations.NewILocalisationKey(new string[] { casteName_, aspectName_ });
            }

            if (AdvTreeTextRootLeafKey_ == null)
            {
                AdvTreeTextRootLeafKey_ = Localisations.NewILocalisationKey(new string[] { casteName_, aspectName_, ADV_NAME_ROOT_LEAF });
            }
            #endregion
        }
        /// <summary>
        /// Any exception raised here is logged and not rethrown, so a failing adapter simply ends
        /// up with no MultiVPU3 entry in its AspectList.
        /// </summary>
        public static void Check(HAdapter adapter)
        {
            try
            {
                // Do we have a GraphicsAdapter
                IGraphicsAdapter iGraphicsAdapter = adapter.SAdapter.IAdapter as IGraphicsAdapter;
                if (iGraphicsAdapter == null)
                {
                    LogMessages.ReportNullObjectAndThrowException("iGraphicsAdapter");
                }

                // Does it have the aspect shareable object
                SMultiVPU3 sMultiVPU3Aspect = adapter.SAdapter.IAdapter.GetSAspect(SMultiVPU3.AspectName) as SMultiVPU3;

                // If so construct the Dashboard component
                if (sMultiVPU3Aspect != null && sMultiVPU3Aspect.VisibleToPRIRETIA)
                {
                    DB_MultiVPU3 tAspectDB = new DB_MultiVPU3(adapter, sMultiVPU3Aspect);

                    // And add to the list of top-level aspects for this adapter
                    adapter.AspectList.Add(tAspectDB);
                }
                
            }
            catch (Exception ex)
            {
                String msg = "Constructor failed";
                LogMessages.Exception(ex, msg);
            }
            
        }
        public override void Destroy()
        {
        }
        /// <summary>
        /// Only clears the two keys; the texts and StringHolder are reset separately by Cleanup_DB.
        /// </summary>
        public static void Cleanup()
        {
            AspectNameKey_ = null;
            AdvTreeTextRootLeafKey_ = null;

        }

        //==============================
        // BASEASPECT INTERFACE

        public override void Initialize_Client(Panel plugInPanel)
        {

            if (plugInPanel == null)
            {
                LogMessages.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }

            // The panel is stored on every call, even when the texts are already set, because each
            // instance keeps its own panel.
            DrawArea_ = plugInPanel;

            // Localised_ is static, so the text choice below runs once for all instances until
            // Cleanup_DB sets it back to false.
            if (!Localised_)
            {
                // Extract and set all of the Tree information
                IDBForm dbElements = DBUI.IDBForm;

                // Extract the labels but do not assing until we know what is good data
                String tmpAspectName = null;
                String tmpBannerText = null;
               
                // The StringHolder_ getter creates a holder when none exists, so this reads from a
                // new holder after a cleanup.
                if (StringHolder_ != null)
                {
                    tmpBannerText = StringHolder_.lblstrBannerText.Text;
                    tmpAspectName = StringHolder_.lblstrMenuName.Text;
                }


                bool thereIsBannerText = false;
                bool thereIsMenuName = false;

                // Check for strings
                if (tmpBannerText != null && !String.Equals(tmpBannerText, String.Empty))
                {
                    thereIsBannerText = true;
                }

                if (tmpAspectName != null && !String.Equals(tmpAspectName, String.Empty))
                {
                    thereIsMenuName = true;
                }

                // Valid combinations of data
                if (thereIsBannerText && !thereIsMenuName)
                {
                    tmpAspectName = tmpBannerText;
                }
                if (!thereIsBannerText && thereIsMenuName)
                {
                    tmpBannerText = tmpAspectName;
                }
                if (!thereIsBannerText && !thereIsMenuName)
                {
                    tmpAspectName = tmpBannerText = SMultiVPU3.AspectName;

                }
                                
                // The banner text feeds MyAspectName_ and the banner field, while the menu name
                // feeds the tree text and both localisation keys.
                MyAspectName_ = tmpBannerText;
                AdvBannerTextRootLeaf_ = tmpBannerText;
                AdvTreeTextRootLeaf_ = tmpAspectName;

                dbElements.AddLocalisation(AspectNameKey_, AdvTreeTextRootLeaf_);
                dbElements.AddLocalisation(AdvTreeTextRootLeafKey_, AdvTreeTextRootLeaf_);

                Localised_ = true;
            }
        }
        public override void Destroy_Client()
        {

            // Tells the control to drop its references before this instance forgets it; the static
            // form inside the control stays alive.
            if (MyDBControlAdvController_ != null)
            {
                MyDBControlAdvController_.Destroy_DB();
                MyDBControlAdvController_ = null;
            }
            DrawArea_ = null;
        }

        /// <summary>
        /// Resets the shared texts so the next Initialize_Client picks them again, then disposes
        /// the StringHolder and the control's shared form.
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

            // Assigning null makes the setter dispose the current holder; the next read creates a
            // new one.
            StringHolder_ = null;

            DB_MultiVPU3Control.Cleanup_DB();
        }

        public override void BuildTreeForAdvancedView(IDBTreeNodeRoot aspectRoot)
        {
            // Runs first so the control exists and holds the current StringHolder and panel before
            // it is attached to the new leaf.
            PrepareForBuild();

            try
            {
                // Uses the first image in the holder's image list, makes white pixels transparent
                // and converts the bitmap to an icon for the leaf.
                Bitmap bitmap = StringHolder_.imageList.Images[0] as System.Drawing.Bitmap;
                bitmap.MakeTransparent(Color.White);
                IntPtr Hicon = bitmap.GetHicon();
                Icon PluginIcon = Icon.FromHandle(Hicon);

                aspectRoot.Add(ADV_NAME_ROOT_LEAF,
                    true, //Locked.
                    HideFromUI.NONE,
                    AdvTreeTextRootLeaf_,
                    PluginIcon,
                    ADV_NAME_ROOT_LEAF,
                    false,               //LargeIcon
                    MyDBControlAdvController_,
                    Generations.Version == 2 /* Vista and later */ ? AdvTreeTextRootLeaf_ : AdvBannerTextRootLeaf_,
                    null,
                    StringHolder_.pbBannerImage.Image,
                    ADV_HELP_FILE_NAME,
                    false).Visible = true;
            }
            catch (Exception ex)
            {
                // On any failure the whole aspect root is hidden, the error is logged and then
                // rethrown as an ApplicationException that wraps the original.
                aspectRoot.Visible = false;
                String msg = "Building the tree failed";
                LogMessages.Exception(ex, msg);
                throw new ApplicationException(msg, ex);
            }
        }

        private void PrepareForBuild()
        {
            //Create control if there isn't one
            if (MyDBControlAdvController_ == null)
            {
                // The control is created only once per instance and reused on later builds.
                MyDBControlAdvController_ = new DB_MultiVPU3Control(MAIN_FORM);
            }
            // Called on every build so the control always has the current holder and panel; it
            // fails if Initialize_Client has not stored a panel or Destroy_Client has cleared it.
            MyDBControlAdvController_.Initialize_Client(StringHolder_, DrawArea_);

        }

        private static readonly String MAIN_FORM = "Main Form";

        //===========================================================
        // DB_MultiVPU
        private static readonly String ADV_NAME_ROOT_LEAF = "ADV: MultiVPU3 (root)";
        private static readonly String ADV_HELP_FILE_NAME = "cot1194621571808";

        private static Boolean Localised_ = false;
        /// <summary>
        /// Created on first read; the setter disposes the existing holder only when null is
        /// assigned, and a non-null value replaces it without disposal.
        /// </summary>
        private static StringHolder StringHolder_
        {
            get
            {
                if (DB_MultiVPU3.stringHolder_ == null)
                {
                    DB_MultiVPU3.stringHolder_ = new StringHolder();
                }
                return DB_MultiVPU3.stringHolder_;
            }
            set { if (value == null && DB_MultiVPU3.stringHolder_ != null) DB_MultiVPU3.stringHolder_.Dispose(); DB_MultiVPU3.stringHolder_ = value; }
        }

        private static ILocalisationKey AspectNameKey_ = null;
        private static ILocalisationKey AdvTreeTextRootLeafKey_ = null;

        private static String AdvBannerTextRootLeaf_;
        private static String AdvTreeTextRootLeaf_;
        private static String MyAspectName_;

        //Graphic elements
        private static StringHolder stringHolder_ = null;

        /// <summary>
        /// Unlike the static fields above, these belong to each instance and are cleared by
        /// Destroy_Client.
        /// </summary>
        private Panel DrawArea_;
        private DB_MultiVPU3Control MyDBControlAdvController_;
    } // End Class 
}
