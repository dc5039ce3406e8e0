/*
 * Lets the user pick a source video file and a writable output folder for a wizard step, and turns
 * those two choices into a destination base name. Populate must run first: it stores the shared
 * TC_Component and the step, then loads the saved format, hide-path setting and output folder from
 * TC_Config. Picking a file hands it to TC_Component.InitParam and fills the property list, while
 * every change to the output folder text rechecks that the folder exists and is writable. Both
 * results feed UpdateNextStep__Status, which enables the step's Next action only when an input
 * file is shown and the folder passed. GetOutputFileName later builds the destination path from
 * the two text boxes.
 */
using System ;
using System.Collections.Generic ;
using System.ComponentModel ;
using System.Drawing ;
using System.IO ;
using System.Security.AccessControl ;
using System.Security.Principal ;
using System.Windows.Forms ;

using VELVIVEX.CLI.Aspect.TransCode.Graphics.Shared ;
using static VELVIVEX.CLI.Component.Wizard.Shared.Private.WZUI ;
using VELVIVEX.ResourceManagement.Foundation.Private ;
using VELVIVEX.LOG.Foundation ;

namespace VELVIVEX.CLI.Aspect.TransCode.Graphics.Wizard
{
    internal sealed class WZ_File : UserControl
    {
        /// <summary>
        /// Number of failed folder checks in the output browse dialog after which the default
        /// output folder is taken without another check.
        /// </summary>
        private const int MAX_TRY_COUNT = 3 ;
        //local variables
        private TC_Component     _TcCom ;
        private WZ_FileStep      _Step ;
        /// <summary>
        /// Set only by Output_TextChanged; together with a non-empty input box it decides whether
        /// Next is enabled.
        /// </summary>
        private bool             _DstFolderValid = false;
        /// <summary>
        /// Folder of the chosen input file, kept apart from the text box so the full path can be
        /// rebuilt when the hide-full-path box is cleared again.
        /// </summary>
        private string           _Directory = @"c:\";
        /// <summary>
        /// Start folder for the output browse dialog when the output box is empty; Populate
        /// replaces it with the configured default.
        /// </summary>
        private string           _DirectoryOutput_Def = @"c:\";
        //UI component
        internal  TextBox        txtOutputFileFolder;
        internal  CheckBox       cbHideFullPath;
        private   Button         btnClear;
        private   CheckBox       cbNumberedFile;
        private   ListView       lvwProperties;
        private   ColumnHeader   chProperty;
        private   ColumnHeader   chValue;
        private   Label          lblInputFile;
        private   TextBox        txtInputFile;
        private   Button         btnBrowseInputFile;
        private   Button         btnOutputFile;
        private   Label          lblOutputFile;
        private   System.ComponentModel.IContainer components;

        public WZ_File()
        {
            InitializeComponent();
            ResourceManager.ApplyResources(this);
        }

        /// <summary>
        /// Must be called before any handler that uses _TcCom or _Step, because those fields stay
        /// null until here.
        /// </summary>
        internal void Populate(TC_Component tc_Com_, WZ_FileStep step_)
        {
            _TcCom = tc_Com_ ;
            // The designer checks the numbered-file box before _TcCom exists, and its handler
            // skips the null component, so the current state is copied here.
            _TcCom.GenerateAutoNumberedFile = cbNumberedFile.Checked;
            _TcCom.EncodingStandard = TC_Config.ReadVideoFormat();
            // _Step is assigned before the output text is set below, because that assignment can
            // raise Output_TextChanged, which calls _Step.EnableNextStep.
            _Step = step_ ;
            // Changing Checked here runs cbHideFullPath_CheckedChanged; with an empty input box
            // that handler only writes the setting back.
            this.cbHideFullPath.Checked = TC_Config.ReadHideFullPath();
            this._DirectoryOutput_Def = TC_Config.DefaultOutputFolder;
            this.txtOutputFileFolder.Text = TC_Config.ReadOutputDirectory();
            // Called explicitly because setting the output text raises TextChanged only when the
            // text actually changes.
            UpdateNextStep__Status();

            this.BringToFront();
            this.Show();
        }

        /// <summary>
        /// Any exception from InitParam is logged and turned into false, which the browse handler
        /// shows as an unsupported format.
        /// </summary>
        private bool AddFile(string fileName_)
        {
            //always insert action and don't check the existence...

            bool result = true ;
            try
            {
                _TcCom.InitParam(fileName_, TC_FileType.GetInstance(_TcCom.EncodingStandard));
                result = true ;
            }
            catch(Exception GException)
            {
                LogMessages.Exception(GException);
                result = false ;
            }
            return result ;
        }

        /// <summary>
        /// Keeps reopening the folder dialog until the chosen folder passes the write check.
        /// Example: two unwritable picks each show the unavailable-folder message, and a third
        /// unwritable pick makes the default output folder the result without a further check.
        /// </summary>
        private void btnOutputFile_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fBrowser = new FolderBrowserDialog() ;
            // Starts in the folder already typed in, so a user can adjust the current choice
            // instead of starting over.
            fBrowser.SelectedPath = txtOutputFileFolder.Text.Length > 0 ? txtOutputFileFolder.Text : _DirectoryOutput_Def;
            fBrowser.ShowNewFolderButton = true ;
            bool toClose = false ;
            int tryCount = 0;
            while(!toClose)    //make sure folder's property is correct...
            {
                DialogResult dr = fBrowser.ShowDialog(this.Parent);
                // Cancel is handled like OK: the dialog's SelectedPath still holds the starting
                // folder, so cancelling rechecks and keeps that folder.
                if(dr == DialogResult.OK || dr == DialogResult.Cancel)
                {
                    toClose = IsOutputDriectoryWritable(fBrowser.SelectedPath);
                    if (!toClose)
                    {
                        tryCount++;
                        if (tryCount >= MAX_TRY_COUNT)
                        {
                            fBrowser.SelectedPath = TC_Config.DefaultOutputFolder;
                            toClose = true;
                        }
                    }
                }
            }
            if(toClose)
            {
                // Setting the text raises Output_TextChanged, which checks the folder once more
                // and updates the Next state.
                txtOutputFileFolder.Text = fBrowser.SelectedPath ;
            }
        }

        /// <summary>
        /// Returns true when the folder's access rules let the user write files there. A folder the
        /// user can't write to shows a message box. An empty path returns false without one. A
        /// system that keeps no folder access rules blocks nothing; any other exception, such as
        /// for a missing folder, is logged and returns false.
        /// </summary>
        private bool IsOutputDriectoryWritable(string strOutputFolder)
        {
            bool bRetVal = false;
            if(strOutputFolder.Length == 0)
                return bRetVal;

            try
            {
                //check if directory is writable.
                DirectorySecurity secOut = Directory.GetAccessControl(strOutputFolder);
                // The folder is writable when a rule of the user or one of the user's groups allows
                // writing files and none denies it, whether the rule is inherited or not (a rule that only
                // passes to the folder's contents doesn't count).
                WindowsIdentity user = WindowsIdentity.GetCurrent();
                bool writeAllowed = false, writeDenied = false;
                // Both explicit and inherited rules are read, with identities as security
                // identifiers, so they compare directly with the identifiers of the user and the
                // user's groups.
                foreach(FileSystemAccessRule rule in secOut.GetAccessRules(true, true, typeof(SecurityIdentifier)))
                {
                    // Rights such as Modify or FullControl include the WriteData bit, so they
                    // count as write rules too.
                    if((rule.FileSystemRights & FileSystemRights.WriteData) != 0 && (rule.PropagationFlags & PropagationFlags.InheritOnly) == 0 && (rule.IdentityReference.Equals(user.User) || user.Groups.Contains(rule.IdentityReference)))
                    {
                        // The flags are combined with OR, so rule order doesn't matter and one
                        // deny outweighs any number of allows. Example: an Allow for a group the
                        // user is in plus a Deny for the user gives false.
                        writeAllowed |= rule.AccessControlType == AccessControlType.Allow;
                        writeDenied |= rule.AccessControlType == AccessControlType.Deny;
                    }
                }
                if(writeDenied || !writeAllowed)
                {
                    // The message is shown here, so every caller that gets false for an unwritable
                    // folder has already told the user.
                    UC_StringHolder Strings = new UC_StringHolder();
                    using (MessageBox mb = new MessageBox(Strings.lblUnavailableFolder.Text , Strings.lblUnavailableFolderDesp.Text, MessageBoxType.OK))
                    {
                        mb.ShowDialog(this.Parent);
                    }
                    bRetVal = false ;
                }
                else
                {
                    bRetVal = true;
                }
            }
            catch(PlatformNotSupportedException)
            {
                // The system keeps no access rules on folders (Mono), so none blocks this one.
                bRetVal = true;
            }
            catch(Exception ex)
            {
                LogMessages.Exception(ex);
                bRetVal = false ;
            }
            return bRetVal;
        }

        private void UpdateNextStep__Status()
        {
            // Only the text is tested for the input file, not whether InitParam succeeded; a
            // failed pick leaves the box unchanged.
            bool enabled = (txtInputFile.Text.Length > 0) && _DstFolderValid ;
            _Step.EnableNextStep(enabled);
            // Asks the wizard form to refresh its step buttons after the step's enabled state
            // changes.
            IWZForm.UpdateStep();
        }

        /// <summary>
        /// Refreshes the wizard's step display without recomputing whether Next may be enabled.
        /// </summary>
        internal void UpdateStatus()
        {
            IWZForm.UpdateStep();
        }

        /// <summary>
        /// Runs on every text change, including each typed character, so a folder the user can't
        /// write to can show its message once per change. The folder is saved to the config only when it exists
        /// and passes the check.
        /// </summary>
        private void Output_TextChanged(object sender, EventArgs e)
        {
            //check for validity
            bool exists = Directory.Exists(txtOutputFileFolder.Text) ;
            bool bWritable = IsOutputDriectoryWritable(txtOutputFileFolder.Text);
            if( exists && bWritable != false)
            {
                _DstFolderValid = true ;
            }
            else
            {
                _DstFolderValid = false ;
            }

            if(_DstFolderValid)
            {
                // Only a valid folder is saved, so partly typed paths never reach the config.
                TC_Config.WriteOutputDirectory(txtOutputFileFolder.Text);
            }
            UpdateNextStep__Status();
        }

        /// <summary>
        /// Switches the read-only input box between the bare file name and the full path. Example:
        /// "D:\Video\clip.avi" becomes "clip.avi" with _Directory "D:\Video"; clearing the box
        /// again rejoins them with one separator. A root such as "C:\" already ends with a
        /// separator, so none is added.
        /// </summary>
        private void cbHideFullPath_CheckedChanged(object sender, EventArgs e)
        {            
            try
            {
                if(cbHideFullPath.Checked)
                {
                    if(!txtInputFile.Text.Equals(String.Empty))
                    {
                        String file = Path.GetFileName(txtInputFile.Text);
                        _Directory = Path.GetDirectoryName(txtInputFile.Text);
                        txtInputFile.Text = file;
                    }
                }
                else if(!txtInputFile.Text.Equals(String.Empty))
                {
                    txtInputFile.Text = (_Directory.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        ? (_Directory + txtInputFile.Text)
                        : (_Directory + Path.DirectorySeparatorChar + txtInputFile.Text);
                }

                // The setting is saved even when the input box is empty, but an exception above
                // skips saving.
                TC_Config.WriteHideFullPath(cbHideFullPath.Checked);
            }
            catch(Exception GException)
            {
                LogMessages.Exception(GException);
            }            
        }

        /// <summary>
        /// Only the text is cleared; the component and the property list keep what the last pick
        /// put there, and Next becomes disabled.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            txtInputFile.Text = String.Empty ;
            UpdateNextStep__Status();
        }

        /// <summary>
        /// Fills 14 display-text and description pairs from the localized string holder, one per
        /// entry in the order written, for TC_FileType.Initialize. Any exception while reading the
        /// strings is logged and leaves the result false.
        /// </summary>
        private bool GetFileTypeStrings(out FileTypeString [] fileTypeString_)
        {
            bool result = false ;
            fileTypeString_ = new FileTypeString [14];
            UC_StringHolder Strings = new UC_StringHolder();

            try
            {
                if(Strings != null)
                {
                    fileTypeString_[0].Text         = Strings.lbl_FileType_MPEG_1.Text ;
                    fileTypeString_[0].Description  = Strings.lbl_Description_MPEG_1.Text ;
                    fileTypeString_[1].Text         = Strings.lbl_FileType_MPEG_2.Text ;
                    fileTypeString_[1].Description  = Strings.lbl_Description_MPEG_2.Text ;
                    fileTypeString_[2].Text         = Strings.lbl_FileType_VideoCD.Text ;
                    fileTypeString_[2].Description  = Strings.lbl_Description_VideoCD.Text ;
                    fileTypeString_[3].Text         = Strings.lbl_FileType_SVCD.Text ;
                    fileTypeString_[3].Description  = Strings.lbl_Description_SVCD.Text ;
                    fileTypeString_[4].Text         = Strings.lbl_FileType_DVD.Text ;
                    fileTypeString_[4].Description  = Strings.lbl_Description_DVD.Text ;
                    fileTypeString_[5].Text         = Strings.lbl_FileType_MPEG_AVI.Text ;
                    fileTypeString_[5].Description  = Strings.lbl_Description_MPEG_AVI.Text ;
                    fileTypeString_[6].Text         = Strings.lbl_FileType_WMV9_GENERIC.Text ;
                    fileTypeString_[6].Description  = Strings.lbl_Description_WMV9_GENERIC.Text ;
                    fileTypeString_[7].Text         = Strings.lbl_FileType_WMV9_PMC.Text ;
                    fileTypeString_[7].Description  = Strings.lbl_Description_WMV9_PMC.Text ;
                    fileTypeString_[8].Text         = Strings.lbl_FileType_PSP.Text ;
                    fileTypeString_[8].Description  = Strings.lbl_Description_PSP.Text ;
                    fileTypeString_[9].Text         = Strings.lbl_FileType_iPod.Text ;
                    fileTypeString_[9].Description  = Strings.lbl_Description_iPod.Text ;
                    fileTypeString_[10].Text         = Strings.lbl_FileType_MPEG2_HD720P.Text ;
                    fileTypeString_[10].Description  = Strings.lbl_Description_MPEG2_HD720P.Text ;
                    fileTypeString_[11].Text         = Strings.lbl_FileType_MPEG2_HD1080P.Text ;
                    fileTypeString_[11].Description  = Strings.lbl_Description_MPEG2_HD1080P.Text ;
                    fileTypeString_[12].Text         = Strings.lbl_FileType_H264_HD720P.Text ;
                    fileTypeString_[12].Description  = Strings.lbl_Description_H264_HD720P.Text ;
                    fileTypeString_[13].Text         = Strings.lbl_FileType_H264_HD1080P.Text ;
                    fileTypeString_[13].Description  = Strings.lbl_Description_H264_HD1080P.Text ;
                    result = true ;
                }
            }
            catch(Exception GException)
            {
                LogMessages.Exception(GException);
            }
            return result ;
        }

        private void btnBrowseInputFile_Click(object sender, EventArgs e)
        {
            FileTypeString [] fileTypeString ;

            if(GetFileTypeStrings(out fileTypeString))
            {
                // The file types are initialized from the localized strings each time the dialog
                // opens, before their extensions are read below.
                TC_FileType.Initialize(fileTypeString);

                string filter = String.Empty ;
                int index = 0 ;

                foreach(TC_FileType fileType in TC_FileType.GetInstances())
                {
                    // An extension is skipped when its text already appears anywhere in the filter
                    // string, which also drops repeats.
                    if(filter.IndexOf(fileType.Extension) < 0)
                    {
                        if(filter.Length > 0)
                        {
                            filter += "|" ;
                        }
                        // Example: extensions mpg, mpg and wmv give "mpg files (*.mpg)|*.mpg|wmv
                        // files (*.wmv)|*.wmv|All files (*.*)|*.*" with index 3.
                        filter += fileType.Extension + " files (*." + fileType.Extension + ")|*." + fileType.Extension ;
                        index++ ;
                    }
                }

                if(filter.Length > 0)
                {
                    filter += "|" ;
                }
                filter += "All files (*.*)|*.*";
                // FilterIndex counts from 1, so the final count points at the "All files" entry,
                // which is always added last.
                index++ ;        //start from 1, here it is always the all file...

                using (OpenFileDialog GOFD = new OpenFileDialog())
                {
                    // The dialog opens in the last folder a file was taken from.
                    GOFD.InitialDirectory = TC_Config.ReadInputDirectory();
                    GOFD.Filter = filter ;
                    GOFD.FilterIndex = index ;
                    GOFD.Multiselect = false ;
                    if(GOFD.ShowDialog(this.Parent) == DialogResult.OK)
                    {
                        if(!AddFile(GOFD.FileName))
                        {
                            //show error message
                            UC_StringHolder Strings = new UC_StringHolder();
                            using (MessageBox mb = new MessageBox(Strings.lblUnsupportedFormat.Text, Strings.lblUnsupportedFormatDesp.Text, MessageBoxType.OK))
                            {
                                mb.ShowDialog(this.Parent);
                            }
                        }
                        else
                        {
                            //populate the source properties
                            UC_FileProperties fileProperies = new UC_FileProperties();
                            // Runs only after InitParam succeeded, so the list shows the
                            // properties just read for the new file.
                            fileProperies.PopulateSourceProperty(_TcCom, lvwProperties);

                            // The folder is stored from the full name whatever the hide setting,
                            // so unhiding later can rebuild the path.
                            _Directory = Path.GetDirectoryName(GOFD.FileName);
                            if(cbHideFullPath.Checked)
                                txtInputFile.Text = Path.GetFileName(GOFD.FileName);
                            else
                                txtInputFile.Text = GOFD.FileName;
                            // Saved so the next browse starts in this folder.
                            TC_Config.WriteInputDirectory(_Directory);
                            UpdateNextStep__Status();
                            return ;
                        }
                    }
                }
            }
            else
            {
                // No dialog is shown when the strings can't be built; the failure is only logged.
                LogMessages.LogError("GetFileTypeStrings failed!");
            }
        }

        /// <summary>
        /// Returns the output folder plus the source name without its extension; no extension is
        /// added here. The folder is created if missing. Example: input "clip.avi", folder
        /// "D:\Out", numbering on and 2 files matching "clip*" give "D:\Out\clip2", or the next
        /// number no "clip&lt;n&gt;.*" file has yet.
        /// </summary>
        internal string GetOutputFileName()
        {
            // The input box may hold a bare name or a full path depending on the hide setting;
            // taking only the file name works for both. Requiring the dot past the first character
            // keeps a name such as ".avi" whole, while "clip.final.avi" becomes "clip.final".
            string outputSourceName = Path.GetFileName(txtInputFile.Text);
            int index = outputSourceName.LastIndexOf(".");
            if(index > 0)
            {
                outputSourceName = outputSourceName.Substring(0, index);
            }
            
            if(!Directory.Exists(txtOutputFileFolder.Text))
            {
                // Exceptions from creating the folder aren't caught here and reach the caller.
                Directory.CreateDirectory(txtOutputFileFolder.Text);
            }
            // Adds a separator only when the folder text doesn't already end with one.
            string outputFilePath = txtOutputFileFolder.Text + (txtOutputFileFolder.Text.EndsWith(Path.DirectorySeparatorChar.ToString())?"":Path.DirectorySeparatorChar.ToString()) + outputSourceName;

            if(cbNumberedFile.Checked)
            {
                // Every file whose name starts with the source name is counted, including other
                // names with that prefix; from that count on, a number an output already has is
                // skipped.
                string [] files = Directory.GetFiles(txtOutputFileFolder.Text, outputSourceName + "*");

                //Here we can't use adding new 1 because we don't know if all the file is transcoded successfully.
                int number = files.Length;
                // Probes upward from the count until no "<name><n>.*" file is found in the folder.
                while (Directory.GetFiles(txtOutputFileFolder.Text, outputSourceName + number.ToString() + ".*").Length > 0)
                {
                    number++;
                }
                outputFilePath += number.ToString();
            }
            return outputFilePath ;
        }

        /// <summary>
        /// _TcCom is null until Populate, which copies the box state itself, so earlier changes are
        /// only shown in the box.
        /// </summary>
        private void cbNumberedFile_CheckedChanged(object sender, EventArgs e)
        {
            if(_TcCom != null)
                _TcCom.GenerateAutoNumberedFile = cbNumberedFile.Checked;
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only managed designer components are released, and only on an explicit Dispose.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WZ_File));
            this.lblInputFile = new System.Windows.Forms.Label();
            this.txtInputFile = new System.Windows.Forms.TextBox();
            this.btnBrowseInputFile = new System.Windows.Forms.Button();
            this.btnOutputFile = new System.Windows.Forms.Button();
            this.txtOutputFileFolder = new System.Windows.Forms.TextBox();
            this.lblOutputFile = new System.Windows.Forms.Label();
            this.cbHideFullPath = new System.Windows.Forms.CheckBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.cbNumberedFile = new System.Windows.Forms.CheckBox();
            this.lvwProperties = new System.Windows.Forms.ListView();
            this.chProperty = new System.Windows.Forms.ColumnHeader();
            this.chValue = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lblInputFile
            // 
            this.lblInputFile.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblInputFile, "lblInputFile");
            this.lblInputFile.Name = "lblInputFile";
            // 
            // txtInputFile
            // 
            resources.ApplyResources(this.txtInputFile, "txtInputFile");
            this.txtInputFile.Name = "txtInputFile";
            this.txtInputFile.ReadOnly = true;
            // 
            // btnBrowseInputFile
            // 
            resources.ApplyResources(this.btnBrowseInputFile, "btnBrowseInputFile");
            this.btnBrowseInputFile.Name = "btnBrowseInputFile";
            this.btnBrowseInputFile.Click += new System.EventHandler(this.btnBrowseInputFile_Click);
            // 
            // btnOutputFile
            // 
            resources.ApplyResources(this.btnOutputFile, "btnOutputFile");
            this.btnOutputFile.Name = "btnOutputFile";
            this.btnOutputFile.Click += new System.EventHandler(this.btnOutputFile_Click);
            // 
            // txtOutputFileFolder
            // 
            resources.ApplyResources(this.txtOutputFileFolder, "txtOutputFileFolder");
            this.txtOutputFileFolder.Name = "txtOutputFileFolder";
            this.txtOutputFileFolder.TextChanged += new System.EventHandler(this.Output_TextChanged);
            // 
            // lblOutputFile
            // 
            resources.ApplyResources(this.lblOutputFile, "lblOutputFile");
            this.lblOutputFile.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.lblOutputFile.Name = "lblOutputFile";
            // 
            // cbHideFullPath
            // 
            resources.ApplyResources(this.cbHideFullPath, "cbHideFullPath");
            this.cbHideFullPath.Name = "cbHideFullPath";
            this.cbHideFullPath.CheckedChanged += new System.EventHandler(this.cbHideFullPath_CheckedChanged);
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // cbNumberedFile
            // 
            resources.ApplyResources(this.cbNumberedFile, "cbNumberedFile");
            this.cbNumberedFile.Checked = true;
            this.cbNumberedFile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbNumberedFile.Name = "cbNumberedFile";
            this.cbNumberedFile.CheckedChanged += new System.EventHandler(this.cbNumberedFile_CheckedChanged);
            // 
            // lvwProperties
            // 
            resources.ApplyResources(this.lvwProperties, "lvwProperties");
            this.lvwProperties.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chProperty,
            this.chValue});
            this.lvwProperties.FullRowSelect = true;
            this.lvwProperties.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvwProperties.Name = "lvwProperties";
            this.lvwProperties.UseCompatibleStateImageBehavior = false;
            this.lvwProperties.View = System.Windows.Forms.View.Details;
            // 
            // chProperty
            // 
            resources.ApplyResources(this.chProperty, "chProperty");
            // 
            // chValue
            // 
            resources.ApplyResources(this.chValue, "chValue");
            // 
            // WZ_File
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lvwProperties);
            this.Controls.Add(this.cbNumberedFile);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.cbHideFullPath);
            this.Controls.Add(this.btnOutputFile);
            this.Controls.Add(this.txtOutputFileFolder);
            this.Controls.Add(this.lblOutputFile);
            this.Controls.Add(this.btnBrowseInputFile);
            this.Controls.Add(this.txtInputFile);
            this.Controls.Add(this.lblInputFile);
            this.Name = "WZ_File";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
