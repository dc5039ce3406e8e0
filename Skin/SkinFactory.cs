/*
 * Applies, swaps and removes skins on one main form, and gives skinned backgrounds to an optional
 * toolbar and picture boxes, all through a skinning control wrapper that every instance shares.
 * The constructor records the form and controls, creates the shared wrapper on first use and
 * counts instances under a static lock. Initialize must succeed before the other public methods
 * will run. ApplySkin sends a chosen skin to RemoveSkin, SetSkin or ReSetSkin, depending on
 * whether it is the system skin and whether the form is already skinned. Close lowers the shared
 * count and disposes the wrapper when the last instance closes.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Windows.Forms;
using AxWBOCXLib;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.Skin
{
    /// <summary>
    /// This class is designed to skin the windows applications in .Net
    /// </summary>
    public sealed  class SkinFactory
    {              
        /// <summary>
        /// Assigned to CurrentSkin_ on construction and again after RemoveSkin, so both of those
        /// paths leave CurrentSkin_ non-null.
        /// </summary>
        private static readonly Flesh DefaultFlesh_ = new Flesh(string.Empty,"System Skin","System Skin\\System Skin.uis",true);
        /// <summary>
        /// Each constructor overwrites this with the newest instance, and any instance's Close sets
        /// it back to null.
        /// </summary>
        private static SkinFactory Instance_=null;
        private System.Windows.Forms.Form MainForm_=null;
        /// <summary>
        /// One wrapper is shared by all instances: the first constructor creates it, and Close
        /// disposes it and nulls it when RefCount_ drops to zero.
        /// </summary>
        private static DirectSkinWrapper Skinner_ = null;        
        private System.Windows.Forms.ToolBar ToolBar_=null;
        private List<PictureBox> PbList_=null;
        /// <summary>
        /// Static lock that guards Skinner_, RefCount_ and every call made on the wrapper control.
        /// </summary>
        private static object SynchObj_ = new object();
        private bool IsInitialized_ = false;
        /// <summary>
        /// Number of live instances: each constructor adds one and each Close removes one.
        /// </summary>
        private static int RefCount_=0;

        /// <summary>
        /// Indicates whether the object is initialized
        /// </summary>
        internal bool IsInitialized
        {
            get
            {
                return IsInitialized_;
            }
        }

        /// <summary>
        /// True only after SetSkin has attached the main form and RemoveSkin has not yet detached
        /// it; ApplySkin reads it to choose between SetSkin and ReSetSkin.
        /// </summary>
        private bool IsSkinned_ = false;
 
        /// <summary>
        /// Stays null unless the two-argument Initialize overload was used.
        /// </summary>
        internal Flesh[] Skins
        {
            get
            {
                return Skins_;
            }
        }
        internal DirectSkinWrapper Skinner
        {
            get
            {
                return Skinner_;
            }
        }
        /// <summary>
        /// Retrieves the reference to the skin control
        /// </summary>
        public static SkinFactory Instance
        {
            get
            {
                return Instance_;
            }
        }
        private Flesh[] Skins_=null;

        /// <summary>
        /// Gets the current skin
        /// </summary>
        public  Flesh CurrentSkin
        {
            get
            {
                return this.CurrentSkin_;
            }
        }
        private Flesh CurrentSkin_=null;

        /// <summary>
        /// The count is raised under the lock, so the wrapper is created only if none exists. For
        /// example, two constructions make RefCount_ 2, and the wrapper survives the first Close.
        /// Skinning does not start here; Initialize must be called next.
        /// </summary>
        public SkinFactory(System.Windows.Forms.Form mainForm_, System.Windows.Forms.ToolBar toolBar_, List<PictureBox> pbList_)
        {     
            MainForm_ = mainForm_;
            Instance_ = this;
            ToolBar_ = toolBar_;
            PbList_ = pbList_;
            this.CurrentSkin_ = DefaultFlesh_;
            this.IsSkinned_ = false;
            this.IsInitialized_ = false;
            lock (SynchObj_)
            {
                RefCount_++;
                if (Skinner_ == null)
                {
                    Skinner_ = new DirectSkinWrapper();
                }
            }
        }
          
        /// <summary>
        /// Initializes the instance of the SkinFactory object
        /// </summary>
        /// <param name="initialSkin">
        /// Initial Skin
        /// </param>
        public bool Initialize(Flesh initialSkin)
        {
            #region verify settings
            if (initialSkin == null)
            {
                LogMessages.ReportErrorAndThrowException("initialSkin");
            }
            if (this.IsInitialized_)
            {
                LogMessages.ReportErrorAndThrowException("Already initialized.");
            }
            #endregion
            bool retVal = false;
            try
            {                
                lock (SynchObj_)
                {
                    // With the system skin, SetSkin is skipped, so the form stays unattached and
                    // CurrentSkin_ keeps the default.
                    if (!initialSkin.IsSystemSkin)
                    {
                        SetSkin(initialSkin);
                    }
                    // The toolbar and picture boxes are registered even when the system skin is
                    // chosen, so their backgrounds are ready for a later ApplySkin.
                    if (ToolBar_ != null)
                    {
                        Skinner_.axWbocx.UseToolbarBackground((int)ToolBar_.Handle);
                    }
                    if (PbList_ != null)
                    {
                        for (var i = 0; i < PbList_.Count; i++)
                        {
                            Skinner_.axWbocx.EnableSpecialBackgroundSupport((int)PbList_[i].Handle);
                        }
                    }
                }
                // This is reached only if every wrapper call succeeded. After an exception the
                // flag stays false and the method returns false, so Initialize can be called
                // again.
                IsInitialized_ = true;
                retVal = true;
            }
            catch (Exception Ex)
            {
                LogMessages.Exception(Ex);
            }
            return retVal;
        }

        /// <summary>
        /// Initializes the instance of the SkinFactory object with the list of available skins
        /// </summary>
        /// <param name="skins">
        /// Skins to be offered for selection
        /// </param>
        /// <param name="initialSkin">
        /// Initial Skin
        /// </param>
        public bool Initialize(Flesh[] skins, Flesh initialSkin)
        {
            #region verify settings
            if (this.IsInitialized_)
            {
                LogMessages.ReportErrorAndThrowException("Already initialized.");
            }
            if (skins == null)
            {
                LogMessages.ReportErrorAndThrowException("skins is not defined");
            }
            if (initialSkin == null)
            {
                LogMessages.ReportErrorAndThrowException("initialSkin is not defined");
            }
            #endregion

            // Stored before delegating, so Skins_ stays set even if the inner Initialize fails.
            Skins_ = skins as Flesh[];
            // The inner overload repeats the null and already-initialized checks and does the
            // actual setup.
            bool retVal = Initialize(initialSkin);
            return retVal;
        }

        /// <summary>
        /// shows the SkinSelectForm object (This changes the skins)
        /// </summary>
        public void ShowSkinSelectForm()
        {
            #region verify settings
            if (!this.IsInitialized_)
            {
                LogMessages.ReportErrorAndThrowException("Is not initialized.");
            }
            #endregion

            try
            {
                SkinSelectForm skinSelectForm_;
                // The modal dialog is shown while the lock is held. ApplySkin's nested locks on
                // the same object succeed because the Monitor lock is re-entrant for this thread.
                lock (SynchObj_)
                {
                    skinSelectForm_ = new SkinSelectForm(MainForm_, this);
                    // Preselects the active skin. Choosing that same skin and pressing OK does
                    // nothing, because ApplySkin compares it with CurrentSkin_.
                    skinSelectForm_.SelectedSkinName = CurrentSkin_;
                    if (skinSelectForm_.ShowDialog(MainForm_) == DialogResult.OK)
                    {
                        ApplySkin(skinSelectForm_.SelectedSkinName);
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessages.Exception(Ex);
            }
        }

        //Refreshes the skinned background of the toolbar
        public bool Refresh()
        {
            #region verify settings
            // This guard runs outside the try block, so whatever the log helper raises here
            // reaches the caller.
            if (!this.IsInitialized_)
            {
                LogMessages.ReportErrorAndThrowException("Is not initialized.");
            }
            #endregion
            try
            {
                lock (SynchObj_)
                {
                    // ToolBar_ is used without a null check. Any exception is logged, and the
                    // method returns true whether or not this call succeeded.
                    Skinner_.axWbocx.UseToolbarBackground((int)ToolBar_.Handle);
                }
            }
            catch (Exception Ex)
            {
                LogMessages.Exception(Ex);
            }
            return true;
        }

        /// <summary>
        /// Example: from the default skin, a normal skin goes to SetSkin, which attaches the form.
        /// A second normal skin goes to ReSetSkin, which reloads it. A system skin goes to
        /// RemoveSkin, which detaches the form. If the skin equals the current one, nothing happens
        /// and the method returns true. Any exception, including one from a null skin, is logged
        /// and returns false.
        /// </summary>
        public bool ApplySkin(Flesh skin)
        {
            #region verify settings
            if (!this.IsInitialized_)
            {
                LogMessages.ReportErrorAndThrowException("Is not initialized.");
            }
            #endregion
            try
            {
                if (!skin.Equals(CurrentSkin_))
                {
                    if (skin.IsSystemSkin)
                    {
                        RemoveSkin();
                    }
                    else if (!IsSkinned_)
                    {
                        SetSkin(skin);
                    }
                    else
                    {
                        ReSetSkin(skin);
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessages.Exception(Ex);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Cleans up the resources used by the SkinFactory oblect.
        /// </summary>
        public void Close()
        {
            #region verify settings
            // An uninitialized instance cannot reach the decrement, so it never lowers RefCount_.
            if (!this.IsInitialized_)
            {
                LogMessages.ReportErrorAndThrowException("Is not initialized.");
            }
            #endregion
            try
            {
                lock (SynchObj_)
                {
                    RefCount_--;
                    // The IsDisposed check keeps the wrapper from being undone and disposed twice
                    // if something else has already disposed it.
                    if ((RefCount_ == 0) && !Skinner_.axWbocx.IsDisposed)
                    {
                        Skinner_.axWbocx.UndoWB();
                        Skinner_.axWbocx.Dispose();
                        // Nulled so that the next constructor builds a fresh wrapper.
                        Skinner_ = null;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessages.Exception(Ex);
            }
            finally
            {
                // Runs even if disposal threw, so this instance always ends uninitialized.
                // Instance_ is cleared even when another instance is the newest one.
                Instance_ = null;
                IsInitialized_ = false;
            }
        }

        /// <summary>
        /// Allows fonts and colors for a certain control to not be overridden
        /// </summary>
        /// <param name="wndHandle">
        /// Handle of a control for which colors and fonts should not be skinned
        /// </param>
        /// <returns>
        /// A value of false indicates a failed attempt
        /// </returns>
        public bool PreventFontOverride(int wndHandle)
        {
            #region verify settings
            if (!this.IsInitialized_)
            {
                LogMessages.ReportErrorAndThrowException("Is not initialized.");
            }
            #endregion
            bool retVal = false;
            try
            {
                lock (SynchObj_)
                {
                    // The handle is passed straight to the control. Success is reported only if
                    // the call returns without an exception.
                    Skinner_.axWbocx.PreventFontOverride(wndHandle);
                }
                retVal = true;
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            return retVal;
        }

        /// <summary>
        /// This function enables skinned background support for the given picture box.
        /// </summary>
        /// <returns>
        /// A value of false indicates a failed attempt
        /// </returns>
        public bool PassPictureBoxForSkinning(PictureBox pictureBox_)
        {
            #region verify settings
            if (!this.IsInitialized_)
            {
                LogMessages.ReportErrorAndThrowException("Is not initialized.");
            }
            #endregion
            try
            {
                lock (SynchObj_)
                {
                    // Lets callers add picture boxes after Initialize, using the same call the
                    // Initialize loop makes for PbList_.
                    Skinner_.axWbocx.EnableSpecialBackgroundSupport((int)pictureBox_.Handle);
                }
            }
            catch (Exception Ex)
            {
                LogMessages.Exception(Ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// This function removes current skin from the associated MainForm
        /// </summary>
        /// <returns>
        /// A value of false indicates a failed attempt
        /// </returns>
        public bool RemoveSkin()
        {
            #region verify settings
            if (!this.IsInitialized_)
            {
                LogMessages.ReportErrorAndThrowException("Is not initialized.");
            }
            #endregion
            try
            {
                lock (SynchObj_)
                {
                    // The main form is detached first, then the skinning is undone.
                    Skinner_.axWbocx.DetachWindow((int)(MainForm_.Handle));
                    Skinner_.axWbocx.UndoWB();
                }
                // State is reset only after both wrapper calls succeed. If either throws,
                // CurrentSkin_ and IsSkinned_ keep their old values and false is returned.
                this.CurrentSkin_ = DefaultFlesh_;
                this.IsSkinned_ = false;
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// This function resets skin for the window that already has skin applied
        /// </summary>
        /// <param name="skin">
        /// A desired skin
        /// </param>
        private bool ReSetSkin(Flesh skin)
        {
            #region verify settings
            // Only ApplySkin calls this, and only after checking that the form is already skinned
            // and the skin is not the system skin.
            if (!this.IsSkinned_)
            {
                LogMessages.ReportErrorAndThrowException("Can not reskin not skinned window. Call SetSkin instead");
            }
            if (skin.IsSystemSkin)
            {
                LogMessages.ReportErrorAndThrowException("Can not reskin to System Skin. Call Remove Skin instead");
            }
            if (skin == null)
            {
                LogMessages.ReportErrorAndThrowException("Skin is not specified.");
            }
            #endregion
            try
            {
                // Returns false when the skin is already active. The braced block below is only a
                // scope, not part of this if statement.
                if (this.CurrentSkin_.Equals(skin)) return false;
                {
                    lock (SynchObj_)
                    {
                        // Unlike SetSkin, this loads the new skin with ReloadUISEx and makes no
                        // DoWindow call, because the main form is still attached from SetSkin.
                        Skinner_.axWbocx.SetRootPathStr(skin.RootName);
                        Skinner_.axWbocx.LoadUIS(skin.FileName);
                        Skinner_.axWbocx.ReloadUISEx();
                        this.CurrentSkin_ = skin;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
                // The exception is rethrown, so ApplySkin logs it a second time and returns false.
                throw;
            }
            return true;
        }

        /// <summary>
        /// This funcion is designed to set the skin 
        /// </summary>
        /// <param name="skin">
        /// Skin object.
        /// </param>
        /// <returns>
        /// False if the skin is already applied, true otherwise
        /// </returns>
        private bool SetSkin(Flesh skin)
        {
            #region verify settings
            // SetSkin is reached from Initialize for a non-system initial skin and from ApplySkin
            // while the form is unskinned.
            if (skin.IsSystemSkin)
            {
                LogMessages.ReportErrorAndThrowException("Can't set System Skin. Call RemoveSkin instead");
            }
            #endregion
            try
            {
                lock (SynchObj_)
                {
                    // The comparison is made inside the lock, so the check and the state update
                    // happen as one step.
                    if (!this.CurrentSkin_.Equals(skin))
                    {
                        Skinner_.axWbocx.SetRootPathStr(skin.RootName);
                        Skinner_.axWbocx.LoadUIS(skin.FileName);
                        Skinner_.axWbocx.ReloadUIS();
                        // The form is attached only after the skin file is loaded and reloaded,
                        // and then IsSkinned_ is set so later changes go through ReSetSkin.
                        Skinner_.axWbocx.DoWindow((int)(MainForm_.Handle));
                        this.CurrentSkin_ = skin;
                        this.IsSkinned_ = true;
                    }
                    else
                    {
                        // Returning here releases the lock and skips the skinning calls, and
                        // callers ignore the false result.
                        return false;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessages.Exception(Ex);
                // Rethrown so that Initialize's catch logs it and leaves the factory
                // uninitialized, or ApplySkin logs it and returns false.
                throw;
            }
            return true;
        }

        //This is an example function to display control states with current applied skin.
        //This function is basically used to draw your owner drawiable things.
        private int DrawCustomSkin(int index_, int left_, int top_, int right_,
                   int bottom_, Int16 imgNo_, Int16 item_, Int32 hDC_, Int32 hdc2_)
        {
            #region verify settings
            // After the guard, the coordinates, image and item numbers and both device-context
            // values go unchanged to DrawSkinnedItemExSafe, and its integer result is returned as
            // is.
            if (!this.IsInitialized_)
            {
                LogMessages.ReportErrorAndThrowException("Is not initialized.");
            }
            #endregion
            // Debug.Assert is checked only in debug builds. In a release build, a null wrapper
            // fails at the next line instead.
            Debug.Assert(Skinner_ != null);
            int retVal = Skinner_.axWbocx.DrawSkinnedItemExSafe(index_, left_, top_, right_, bottom_, imgNo_, item_, hDC_, hdc2_);
            return retVal;
        }
    }
}
