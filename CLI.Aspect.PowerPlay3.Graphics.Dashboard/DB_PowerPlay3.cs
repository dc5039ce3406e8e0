/*
 * Creates the PowerPlay3 aspect's node on the dashboard's Advanced tree and registers the strings
 * it shows. Check builds an instance only when the adapter returns an SPowerPlay3 whose
 * VisibleToPRIRETIA is true, and the constructor creates the static localisation keys the first
 * time any instance is made. Initialize_Client stores the panel, creates the shared static
 * StringHolder if needed, resolves the banner and tree texts, and registers them with the form.
 * BuildTreeForAdvancedView depends on Initialize_Client running first, because it passes
 * StringHolder_ and DrawArea_ to the control controller and reads the resolved texts.
 * Destroy_Client clears per-instance state, while the static Cleanup_DB and Cleanup release the
 * holder, the controller's form and the keys.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.PowerPlay3.Graphics.Dashboard
{
    using Component.Dashboard.Shared;
    using Component.Dashboard.Shared.Private;
    using Foundation;
    using LOG.Foundation;
    using LOG.Foundation.Private;
    using Caste.Graphics.Shared;
    using Shared;

    public sealed class DB_PowerPlay3 : DBAspect
    {
        internal DB_PowerPlay3(HAdapter adapter, SPowerPlay3 sPowerPlay3)
            : base("PowerPlay3", adapter, SGraphicsCaste.CasteName)
        {
            // The argument is checked before it is stored in SAspect, which
            // DB_PowerPlay3Control.Show later reaches through the tree root.
            if (sPowerPlay3 == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("sPowerPlay3");
            }

            SAspect = sPowerPlay3;

            #region Setup localisation stuff
            string casteName = SGraphicsCaste.CasteName;
            string aspectName = "PowerPlay3";

            // The keys are static, so only the first instance creates them and later instances
            // reuse them until Cleanup sets them back to null.
            if (AdvTreeTextRootLeafKey_ == null)
            {
                // This key is built from ADV_NAME_ROOT_LEAF, the same string
                // BuildTreeForAdvancedView uses as the node's name.
                AdvTreeTextRootLeafKey_ = Localisations.NewILocalisationKey(casteName, aspectName, ADV_NAME_ROOT_LEAF);
            }

            if (PowerPlayKey_ == null)
            {
                // Unlike the other keys, this one is built from only the caste name and a text,
                // with no aspect name.
                PowerPlayKey_ = Localisations.NewILocalisationKey(casteName, "PowerPlay3");
            }

            if (EnablePowerPlayHKKey_ == null)
            {
                EnablePowerPlayHKKey_ = Localisations.NewILocalisationKey(casteName, aspectName, "Enable PowerPlay");
            }

            if (DisablePowerPlayHKKey_ == null)
            {
                DisablePowerPlayHKKey_ = Localisations.NewILocalisationKey(casteName, aspectName, "Disable PowerPlay");
            }

            #endregion
        }

        private void PrepareForBuild()
        {
            // The controller is created once per instance and reused on later tree builds until
            // Destroy_Client clears it.
            if (MyDBControlMainController_ == null)
            {
                MyDBControlMainController_ = new DB_PowerPlay3Control(MAIN_FORM, StringHolder_, DrawArea_);
            }           
        }

        public override void Initialize_Client(Panel plugInPanel)
        {
            if (plugInPanel == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("plugInPanel");
            }

            DrawArea_ = plugInPanel;

            #region Setup localisation stuff

            IDBForm idbForm = DBUI.IDBForm;

            string advBannerTextRootLeaf = null;

            string advTreeTextRootLeaf = null;

            // The holder is static and shared by every instance; only Cleanup_DB disposes it,
            // after which the next call here creates a new one.
            if (StringHolder_ == null)
            {
                StringHolder_ = new StringHolder();
            }

            advBannerTextRootLeaf = StringHolder_.lblstrBannerText.Text;
            advTreeTextRootLeaf = StringHolder_.lblstrMenuName.Text;

            bool isBannerTextPresent = false;

            bool isTreeTextPresent = false;

            // Each text falls back to the other one. For example, an empty banner and a menu text
            // of "PowerPlay" both become "PowerPlay", and when both are empty or null both become
            // "POWERPLAY".
            if (advBannerTextRootLeaf != null && !advBannerTextRootLeaf.Equals(string.Empty))
            {
                isBannerTextPresent = true;
            }

            if (advTreeTextRootLeaf != null && !advTreeTextRootLeaf.Equals(string.Empty))
            {
                isTreeTextPresent = true;
            }

            if (isBannerTextPresent && !isTreeTextPresent)
            {
                advTreeTextRootLeaf = advBannerTextRootLeaf;
            }

            if (!isBannerTextPresent)
            {
                if (isTreeTextPresent)
                {
                    advBannerTextRootLeaf = advTreeTextRootLeaf;
                }
            }

            if (!isBannerTextPresent && !isTreeTextPresent)
            {
                advTreeTextRootLeaf = advBannerTextRootLeaf = "POWERPLAY";
            }

            AdvBannerTextRootLeaf_ = advBannerTextRootLeaf;

            AdvTreeTextRootLeaf_ = advTreeTextRootLeaf;

            idbForm.AddLocalisation(AdvTreeTextRootLeafKey_, AdvTreeTextRootLeaf_);

            // The raw menu label is registered here, not the fallback-adjusted tree text, so an
            // empty label is registered as empty.
            idbForm.AddLocalisation(PowerPlayKey_, StringHolder_.lblstrMenuName.Text);

            idbForm.AddLocalisation(EnablePowerPlayHKKey_, StringHolder_.lblstrEnablePowerPlay.Text);

            idbForm.AddLocalisation(DisablePowerPlayHKKey_, StringHolder_.lblstrDisablePowerPlay.Text);

            #endregion
        }

        public override void Destroy_Client()
        {
            // The controller's form is static and is not released here; only
            // DB_PowerPlay3Control.Cleanup_DB disposes it.
            if (MyDBControlMainController_ != null)
            {
                MyDBControlMainController_.Destroy_DB();
            }

            MyDBControlMainController_ = null;

            DrawArea_ = null;

            AdvBannerTextRootLeaf_ = null;

            AdvTreeTextRootLeaf_ = null;
        }

        /// <summary>
        /// Static teardown for the whole aspect: it disposes the shared string holder, then the
        /// controller's shared form.
        /// </summary>
        public static void Cleanup_DB()
        {
            if (StringHolder_ != null)
            {
                StringHolder_.Dispose();
            }

            StringHolder_ = null;

            DB_PowerPlay3Control.Cleanup_DB();
        }

        /// <summary>
        /// Add required tree nodes to the "Advanced" tab
        /// </summary>
        /// <param name="aspectRoot">
        /// An <see cref="IDBTreeNodeRoot" />
        /// </param>
        public override void BuildTreeForAdvancedView(IDBTreeNodeRoot aspectRoot)
        {
            PrepareForBuild();

            try
            {
                #region Add advanced level node

                // Create an Icon from a Bitmap
                Bitmap myBitmap = StringHolder_.ilNodeImage.Images[0] as Bitmap;

                // White pixels are made transparent before the bitmap is turned into an icon
                // handle, so the node image has no white box.
                myBitmap.MakeTransparent(System.Drawing.Color.White);

                IntPtr Hicon = myBitmap.GetHicon();

                Icon icon = Icon.FromHandle(Hicon);

                // When Generations.Version is 2 or more, the tree text is passed in the argument
                // that earlier generations fill with the banner text.
                IDBTreeNodeLeaf node = aspectRoot.Add(ADV_NAME_ROOT_LEAF, true, HideFromUI.No, AdvTreeTextRootLeaf_, icon, ADV_NAME_ROOT_LEAF, true, MyDBControlMainController_, Generations.Version >= 2 ? AdvTreeTextRootLeaf_ : AdvBannerTextRootLeaf_, null, StringHolder_.pbBannerImage.Image, HELP_FILE_NAME, false);

                node.Visible = true;

                #endregion
            }
            catch (Exception exception)
            {
                // If building the node fails, the whole aspect root is hidden before the exception
                // is reported.
                aspectRoot.Visible = false;

                LogMessages.ReportExceptionAndThrowException(exception);
            }
        }

        #region Redundant interface methods of DBAspect
        /// <exclude/>
        public static void Check(HAdapter adapter)
        {
            try
            {
                // An instance is created only when the lookup yields an SPowerPlay3 that is marked
                // VisibleToPRIRETIA. If AspectList is null, the instance is built but not kept.
                // Exceptions are logged and not rethrown, so a failed check leaves the aspect out
                // without stopping the caller.
                SPowerPlay3 sPowerPlay3 = adapter.SAdapter.IAdapter.GetSAspect("PowerPlay3") as SPowerPlay3;

                if (sPowerPlay3 != null && sPowerPlay3.VisibleToPRIRETIA)
                {
                    DB_PowerPlay3 dB_PowerPlay3 = new DB_PowerPlay3(adapter, sPowerPlay3);

                    if (adapter.AspectList != null)
                    {
                        adapter.AspectList.Add(dB_PowerPlay3);
                    }
                }
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }
        }

        /// <exclude/>
        public override void Destroy()
        {
            
        }

        public static void Cleanup()
        {
            // After these are cleared, the next constructor call creates the keys again.
            AdvTreeTextRootLeafKey_ = null;

            PowerPlayKey_ = null;

            EnablePowerPlayHKKey_ = null;

            DisablePowerPlayHKKey_ = null;
        }
        #endregion

        #region Localisation Stuff
        private const string ADV_NAME_ROOT_LEAF = "ADV: PowerPlay";

        private const string MAIN_FORM = "Main Form";

        #endregion

        private Panel DrawArea_;

        /// <summary>
        /// The controller handed to the tree node; it shows and hides the shared PowerPlay3 form.
        /// </summary>
        private DB_PowerPlay3Control MyDBControlMainController_;

        // These variables belong to this class, which is why we're giving them normal names
        // that start with an upper case letter.
        private string AdvBannerTextRootLeaf_;

        private string AdvTreeTextRootLeaf_;

        /// <summary>
        /// Shared by all instances; it supplies the labels, the node image list and the banner
        /// image.
        /// </summary>
        private static StringHolder StringHolder_;

        private const string HELP_FILE_NAME = "kei1183995141752";

        private static ILocalisationKey AdvTreeTextRootLeafKey_;

        private static ILocalisationKey EnablePowerPlayHKKey_;

        private static ILocalisationKey DisablePowerPlayHKKey_;

        private static ILocalisationKey PowerPlayKey_;
    }
}
