/*
 * A user control that holds a set of labels whose texts and properties come from the class's
 * resources. InitializeComponent creates each label, loads it from the resource entry named in its
 * ApplyResources call, and adds it to Controls. The constructor then passes the whole control to
 * ResourceManager.ApplyResources.
 */
#region Using Directives


using System.Windows.Forms;
using VELVIVEX.ResourceManagement.Foundation.Private;
#endregion

namespace VELVIVEX.CLI.Component.Dashboard.HotKeyManager
{
    internal sealed class StringHolder : UserControl
    {
        /// <summary>
        /// Never assigned in InitializeComponent, so it stays null and Dispose skips it. The labels
        /// are released through Controls by the base Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region ---COMPONENTS---

        /// <summary>
        /// Each label is loaded from the resource entry whose key is the literal string in
        /// InitializeComponent. That string matches the field name, so renaming a field means
        /// renaming the resource entry too.
        /// </summary>
        internal Label HKLaunchDB;
        internal Label lblstrApplicationsManagement;
        internal Label lblstrgeneralactions;
        internal Label lblstrmyprofiles;
        internal Label lblstrallavailableactions;
        internal Label lblstrActive;
        internal Label lblstrHotkeysactions;
        internal Label lblstrHotkeys;
        internal Label HKLaunchWZ;
        internal Label lblstrClearHotKey;
        internal Label lblstrEditHotKey;
        internal Label lblstrActivateProfile;
        internal Label lblstrConfirmChange;
        internal Label lblstrHotKeyEnabled;
        internal Label lblstrQ2;
        internal Label lblstrQ3;
        internal Label lblstrQ1;
        internal Label lblstrLaunchApp;
        internal Label lblstrCatalystControlCenter;
        internal Label lblstrHotKeyWhtSpcError;
        internal Label lblstrCtrlA;
        internal Label lblstrCtrlC;
        internal Label lblstrCtrlZ;
        internal Label lblstrCtrlV;
        internal Label lblstrHotKeySymbolError;
        internal Label lblstrNoHotKeyError;
        internal Label lblstrConflict;
        internal Label lblstrAssignedText;
        internal Label lblstrSection;
        internal Label lblstrUndo;
        internal Label lblstrCopy;
        internal Label lblstrPaste;
        internal Label lblstrSelectAll;
        internal Label lblstrFeature;
        internal Label lblstrName;
        internal Label lblstrCtrlX;
        internal Label lblstrHotKeyInvalidError;
        internal Label lblstrHotKeyPuncError;
        internal Label lblstrHotKeyNumberError;
        internal Label lblstrConfirmAssignment;
        internal Label lblstrOverride;
        internal Label lblstrQuestion;
        internal Label lblstrCut;
        internal Label lblstrAssignedOutsideText;
        internal Label lblStrErrorAssignment;
        #endregion

        #region --- CONSTRUCTORS & DESTRUCTORS ---

        /// <summary>
        /// Overloaded constructor
        /// </summary>
        internal StringHolder()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent so that every label already exists and has its
            // designer resources when this second pass sees the control.
            ResourceManager.ApplyResources(this);
        }

        /// <summary>
        /// Overloaded Dispose
        /// </summary>
        protected override void Dispose(bool disposing_)
        {
            // When disposing_ is false, the call comes from finalization, and managed members are
            // left alone.
            if (disposing_ && (this.components != null))
            {
                this.components.Dispose();
            }
            // Always reached, so the base control and its child labels are released even when
            // components is null.
            base.Dispose(disposing_);
        }

        #endregion


        #region --- PRIVATE METHODS ---

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.HKLaunchDB = new System.Windows.Forms.Label();
            this.lblstrApplicationsManagement = new System.Windows.Forms.Label();
            this.lblstrgeneralactions = new System.Windows.Forms.Label();
            this.lblstrmyprofiles = new System.Windows.Forms.Label();
            this.lblstrallavailableactions = new System.Windows.Forms.Label();
            this.lblstrActive = new System.Windows.Forms.Label();
            this.lblstrHotkeysactions = new System.Windows.Forms.Label();
            this.lblstrHotkeys = new System.Windows.Forms.Label();
            this.HKLaunchWZ = new System.Windows.Forms.Label();
            this.lblstrClearHotKey = new System.Windows.Forms.Label();
            this.lblstrEditHotKey = new System.Windows.Forms.Label();
            this.lblstrActivateProfile = new System.Windows.Forms.Label();
            this.lblstrConfirmChange = new System.Windows.Forms.Label();
            this.lblstrHotKeyEnabled = new System.Windows.Forms.Label();
            this.lblstrQ2 = new System.Windows.Forms.Label();
            this.lblstrQ3 = new System.Windows.Forms.Label();
            this.lblstrQ1 = new System.Windows.Forms.Label();
            this.lblstrLaunchApp = new System.Windows.Forms.Label();
            this.lblstrCatalystControlCenter = new System.Windows.Forms.Label();
            this.lblstrHotKeyWhtSpcError = new System.Windows.Forms.Label();
            this.lblstrCtrlA = new System.Windows.Forms.Label();
            this.lblstrCtrlC = new System.Windows.Forms.Label();
            this.lblstrCtrlZ = new System.Windows.Forms.Label();
            this.lblstrCtrlV = new System.Windows.Forms.Label();
            this.lblstrHotKeySymbolError = new System.Windows.Forms.Label();
            this.lblstrNoHotKeyError = new System.Windows.Forms.Label();
            this.lblstrConflict = new System.Windows.Forms.Label();
            this.lblstrAssignedText = new System.Windows.Forms.Label();
            this.lblstrSection = new System.Windows.Forms.Label();
            this.lblstrUndo = new System.Windows.Forms.Label();
            this.lblstrCopy = new System.Windows.Forms.Label();
            this.lblstrPaste = new System.Windows.Forms.Label();
            this.lblstrSelectAll = new System.Windows.Forms.Label();
            this.lblstrFeature = new System.Windows.Forms.Label();
            this.lblstrName = new System.Windows.Forms.Label();
            this.lblstrCtrlX = new System.Windows.Forms.Label();
            this.lblstrHotKeyInvalidError = new System.Windows.Forms.Label();
            this.lblstrHotKeyPuncError = new System.Windows.Forms.Label();
            this.lblstrHotKeyNumberError = new System.Windows.Forms.Label();
            this.lblstrConfirmAssignment = new System.Windows.Forms.Label();
            this.lblstrOverride = new System.Windows.Forms.Label();
            this.lblstrQuestion = new System.Windows.Forms.Label();
            this.lblstrCut = new System.Windows.Forms.Label();
            this.lblstrAssignedOutsideText = new System.Windows.Forms.Label();
            this.lblStrErrorAssignment = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // HKLaunchDB
            // 
            resources.ApplyResources(this.HKLaunchDB, "HKLaunchDB");
            this.HKLaunchDB.Name = "HKLaunchDB";
            // 
            // lblstrApplicationsManagement
            // 
            resources.ApplyResources(this.lblstrApplicationsManagement, "lblstrApplicationsManagement");
            this.lblstrApplicationsManagement.Name = "lblstrApplicationsManagement";
            // 
            // lblstrgeneralactions
            // 
            resources.ApplyResources(this.lblstrgeneralactions, "lblstrgeneralactions");
            this.lblstrgeneralactions.Name = "lblstrgeneralactions";
            // 
            // lblstrmyprofiles
            // 
            resources.ApplyResources(this.lblstrmyprofiles, "lblstrmyprofiles");
            this.lblstrmyprofiles.Name = "lblstrmyprofiles";
            // 
            // lblstrallavailableactions
            // 
            resources.ApplyResources(this.lblstrallavailableactions, "lblstrallavailableactions");
            this.lblstrallavailableactions.Name = "lblstrallavailableactions";
            // 
            // lblstrActive
            // 
            resources.ApplyResources(this.lblstrActive, "lblstrActive");
            this.lblstrActive.Name = "lblstrActive";
            // 
            // lblstrHotkeysactions
            // 
            resources.ApplyResources(this.lblstrHotkeysactions, "lblstrHotkeysactions");
            this.lblstrHotkeysactions.Name = "lblstrHotkeysactions";
            // 
            // lblstrHotkeys
            // 
            resources.ApplyResources(this.lblstrHotkeys, "lblstrHotkeys");
            this.lblstrHotkeys.Name = "lblstrHotkeys";
            // 
            // HKLaunchWZ
            // 
            resources.ApplyResources(this.HKLaunchWZ, "HKLaunchWZ");
            this.HKLaunchWZ.Name = "HKLaunchWZ";
            // 
            // lblstrClearHotKey
            // 
            resources.ApplyResources(this.lblstrClearHotKey, "lblstrClearHotKey");
            this.lblstrClearHotKey.Name = "lblstrClearHotKey";
            // 
            // lblstrEditHotKey
            // 
            resources.ApplyResources(this.lblstrEditHotKey, "lblstrEditHotKey");
            this.lblstrEditHotKey.Name = "lblstrEditHotKey";
            // 
            // lblstrActivateProfile
            // 
            resources.ApplyResources(this.lblstrActivateProfile, "lblstrActivateProfile");
            this.lblstrActivateProfile.Name = "lblstrActivateProfile";
            // 
            // lblstrConfirmChange
            // 
            resources.ApplyResources(this.lblstrConfirmChange, "lblstrConfirmChange");
            this.lblstrConfirmChange.Name = "lblstrConfirmChange";
            // 
            // lblstrHotKeyEnabled
            // 
            resources.ApplyResources(this.lblstrHotKeyEnabled, "lblstrHotKeyEnabled");
            this.lblstrHotKeyEnabled.Name = "lblstrHotKeyEnabled";
            // 
            // lblstrQ2
            // 
            resources.ApplyResources(this.lblstrQ2, "lblstrQ2");
            this.lblstrQ2.Name = "lblstrQ2";
            // 
            // lblstrQ3
            // 
            resources.ApplyResources(this.lblstrQ3, "lblstrQ3");
            this.lblstrQ3.Name = "lblstrQ3";
            // 
            // lblstrQ1
            // 
            resources.ApplyResources(this.lblstrQ1, "lblstrQ1");
            this.lblstrQ1.Name = "lblstrQ1";
            // 
            // lblstrLaunchApp
            // 
            resources.ApplyResources(this.lblstrLaunchApp, "lblstrLaunchApp");
            this.lblstrLaunchApp.Name = "lblstrLaunchApp";
            // 
            // lblstrCatalystControlCenter
            // 
            resources.ApplyResources(this.lblstrCatalystControlCenter, "lblstrCatalystControlCenter");
            this.lblstrCatalystControlCenter.Name = "lblstrCatalystControlCenter";
            // 
            // lblstrHotKeyWhtSpcError
            // 
            resources.ApplyResources(this.lblstrHotKeyWhtSpcError, "lblstrHotKeyWhtSpcError");
            this.lblstrHotKeyWhtSpcError.Name = "lblstrHotKeyWhtSpcError";
            // 
            // lblstrCtrlA
            // 
            resources.ApplyResources(this.lblstrCtrlA, "lblstrCtrlA");
            this.lblstrCtrlA.Name = "lblstrCtrlA";
            // 
            // lblstrCtrlC
            // 
            resources.ApplyResources(this.lblstrCtrlC, "lblstrCtrlC");
            this.lblstrCtrlC.Name = "lblstrCtrlC";
            // 
            // lblstrCtrlZ
            // 
            resources.ApplyResources(this.lblstrCtrlZ, "lblstrCtrlZ");
            this.lblstrCtrlZ.Name = "lblstrCtrlZ";
            // 
            // lblstrCtrlV
            // 
            resources.ApplyResources(this.lblstrCtrlV, "lblstrCtrlV");
            this.lblstrCtrlV.Name = "lblstrCtrlV";
            // 
            // lblstrHotKeySymbolError
            // 
            resources.ApplyResources(this.lblstrHotKeySymbolError, "lblstrHotKeySymbolError");
            this.lblstrHotKeySymbolError.Name = "lblstrHotKeySymbolError";
            // 
            // lblstrNoHotKeyError
            // 
            resources.ApplyResources(this.lblstrNoHotKeyError, "lblstrNoHotKeyError");
            this.lblstrNoHotKeyError.Name = "lblstrNoHotKeyError";
            // 
            // lblstrConflict
            // 
            resources.ApplyResources(this.lblstrConflict, "lblstrConflict");
            this.lblstrConflict.Name = "lblstrConflict";
            // 
            // lblstrAssignedText
            // 
            resources.ApplyResources(this.lblstrAssignedText, "lblstrAssignedText");
            this.lblstrAssignedText.Name = "lblstrAssignedText";
            // 
            // lblstrSection
            // 
            resources.ApplyResources(this.lblstrSection, "lblstrSection");
            this.lblstrSection.Name = "lblstrSection";
            // 
            // lblstrUndo
            // 
            resources.ApplyResources(this.lblstrUndo, "lblstrUndo");
            this.lblstrUndo.Name = "lblstrUndo";
            // 
            // lblstrCopy
            // 
            resources.ApplyResources(this.lblstrCopy, "lblstrCopy");
            this.lblstrCopy.Name = "lblstrCopy";
            // 
            // lblstrPaste
            // 
            resources.ApplyResources(this.lblstrPaste, "lblstrPaste");
            this.lblstrPaste.Name = "lblstrPaste";
            // 
            // lblstrSelectAll
            // 
            resources.ApplyResources(this.lblstrSelectAll, "lblstrSelectAll");
            this.lblstrSelectAll.Name = "lblstrSelectAll";
            // 
            // lblstrFeature
            // 
            resources.ApplyResources(this.lblstrFeature, "lblstrFeature");
            this.lblstrFeature.Name = "lblstrFeature";
            // 
            // lblstrName
            // 
            resources.ApplyResources(this.lblstrName, "lblstrName");
            this.lblstrName.Name = "lblstrName";
            // 
            // lblstrCtrlX
            // 
            resources.ApplyResources(this.lblstrCtrlX, "lblstrCtrlX");
            this.lblstrCtrlX.Name = "lblstrCtrlX";
            // 
            // lblstrHotKeyInvalidError
            // 
            resources.ApplyResources(this.lblstrHotKeyInvalidError, "lblstrHotKeyInvalidError");
            this.lblstrHotKeyInvalidError.Name = "lblstrHotKeyInvalidError";
            // 
            // lblstrHotKeyPuncError
            // 
            resources.ApplyResources(this.lblstrHotKeyPuncError, "lblstrHotKeyPuncError");
            this.lblstrHotKeyPuncError.Name = "lblstrHotKeyPuncError";
            // 
            // lblstrHotKeyNumberError
            // 
            resources.ApplyResources(this.lblstrHotKeyNumberError, "lblstrHotKeyNumberError");
            this.lblstrHotKeyNumberError.Name = "lblstrHotKeyNumberError";
            // 
            // lblstrConfirmAssignment
            // 
            resources.ApplyResources(this.lblstrConfirmAssignment, "lblstrConfirmAssignment");
            this.lblstrConfirmAssignment.Name = "lblstrConfirmAssignment";
            // 
            // lblstrOverride
            // 
            resources.ApplyResources(this.lblstrOverride, "lblstrOverride");
            this.lblstrOverride.Name = "lblstrOverride";
            // 
            // lblstrQuestion
            // 
            resources.ApplyResources(this.lblstrQuestion, "lblstrQuestion");
            this.lblstrQuestion.Name = "lblstrQuestion";
            // 
            // lblstrCut
            // 
            resources.ApplyResources(this.lblstrCut, "lblstrCut");
            this.lblstrCut.Name = "lblstrCut";
            // 
            // lblstrAssignedOutsideText
            // 
            resources.ApplyResources(this.lblstrAssignedOutsideText, "lblstrAssignedOutsideText");
            this.lblstrAssignedOutsideText.Name = "lblstrAssignedOutsideText";
            // 
            // lblStrErrorAssignment
            // 
            resources.ApplyResources(this.lblStrErrorAssignment, "lblStrErrorAssignment");
            this.lblStrErrorAssignment.Name = "lblStrErrorAssignment";
            // 
            // StringHolder
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.lblStrErrorAssignment);
            this.Controls.Add(this.lblstrAssignedOutsideText);
            this.Controls.Add(this.lblstrCut);
            this.Controls.Add(this.lblstrQuestion);
            this.Controls.Add(this.lblstrOverride);
            this.Controls.Add(this.lblstrConfirmAssignment);
            this.Controls.Add(this.lblstrHotKeyNumberError);
            this.Controls.Add(this.lblstrHotKeyPuncError);
            this.Controls.Add(this.lblstrHotKeyInvalidError);
            this.Controls.Add(this.lblstrCtrlX);
            this.Controls.Add(this.lblstrName);
            this.Controls.Add(this.lblstrFeature);
            this.Controls.Add(this.lblstrSelectAll);
            this.Controls.Add(this.lblstrPaste);
            this.Controls.Add(this.lblstrCopy);
            this.Controls.Add(this.lblstrUndo);
            this.Controls.Add(this.lblstrSection);
            this.Controls.Add(this.lblstrAssignedText);
            this.Controls.Add(this.lblstrConflict);
            this.Controls.Add(this.lblstrNoHotKeyError);
            this.Controls.Add(this.lblstrHotKeySymbolError);
            this.Controls.Add(this.lblstrCtrlV);
            this.Controls.Add(this.lblstrCtrlZ);
            this.Controls.Add(this.lblstrCtrlC);
            this.Controls.Add(this.lblstrCtrlA);
            this.Controls.Add(this.lblstrHotKeyWhtSpcError);
            this.Controls.Add(this.lblstrCatalystControlCenter);
            this.Controls.Add(this.lblstrLaunchApp);
            this.Controls.Add(this.lblstrQ1);
            this.Controls.Add(this.lblstrQ3);
            this.Controls.Add(this.lblstrQ2);
            this.Controls.Add(this.lblstrHotKeyEnabled);
            this.Controls.Add(this.lblstrConfirmChange);
            this.Controls.Add(this.lblstrActivateProfile);
            this.Controls.Add(this.lblstrEditHotKey);
            this.Controls.Add(this.lblstrClearHotKey);
            this.Controls.Add(this.HKLaunchWZ);
            this.Controls.Add(this.lblstrHotkeys);
            this.Controls.Add(this.lblstrHotkeysactions);
            this.Controls.Add(this.lblstrActive);
            this.Controls.Add(this.lblstrallavailableactions);
            this.Controls.Add(this.lblstrmyprofiles);
            this.Controls.Add(this.lblstrgeneralactions);
            this.Controls.Add(this.lblstrApplicationsManagement);
            this.Controls.Add(this.HKLaunchDB);
            this.Name = "StringHolder";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
