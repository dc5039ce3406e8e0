/*
 * Lets the user pick the output format and a bitrate quality in a wizard step, and shows how the
 * destination will compare with the source. The constructor fills the format list from
 * TC_FileType.GetInstances, then Populate selects the component's current format, sets the quality
 * slider from the component's bitrate range and proposes an output name. Choosing another format
 * reinitializes the component for that file type, saves the choice and refreshes the description,
 * name and slider. The component's EncodingDestination is shared state: the naming methods take
 * its folder and write a new path without extension, and PrepareEncoding adds the typed name and
 * the format's extension.
 */
using System ;
using System.Collections.Generic ;
using System.ComponentModel ;
using System.Drawing ;
using System.IO ;
using System.Windows.Forms ;


using VELVIVEX.CLI.Aspect.TransCode.Graphics.Shared ;
using static VELVIVEX.CLI.Component.Wizard.Shared.Private.WZUI ;
using VELVIVEX.ResourceManagement.Foundation.Private ;
using VELVIVEX.LOG.Foundation ;

namespace VELVIVEX.CLI.Aspect.TransCode.Graphics.Wizard
{
    internal sealed class WZ_Properties : UserControl
    {
        /// <summary>
        /// Name prefix used instead of the source name when the selected format's encoding standard
        /// equals the value below.
        /// </summary>
        private const string PSP_FILE_NAME_PREFIX = "M4V";
        private const int PSP_ENCODING_STANDARD = 10;
        //local variables
        private TC_Component    _TcCom ;
        private WZ_PropertyStep _Step ;
        /// <summary>
        /// Captured in Populate before any format change, so the property list keeps showing the
        /// source's standard in its input column.
        /// </summary>
        private int _SourceEncodingStandard ;
        //UI components
        private System.Windows.Forms.Label lblOutoutFile;
        private System.Windows.Forms.TextBox txtOutputFile;
        private System.Windows.Forms.ColumnHeader chInput;
        private System.Windows.Forms.ColumnHeader chOutput;
        private System.Windows.Forms.ComboBox cbFormat;
        private System.Windows.Forms.Label lblFormat;
        private System.Windows.Forms.TrackBar tbQuality;
        private System.Windows.Forms.Label lblQuality;
        private System.Windows.Forms.Label lblHighQuality;
        private System.Windows.Forms.Label lblLowQuality;
        private System.Windows.Forms.Label lblFormatDescription;
        private System.Windows.Forms.ListView lvwProperties;
        private System.Windows.Forms.ColumnHeader chProperty;
        private System.ComponentModel.Container components = null;
        
        public WZ_Properties()
        {
            InitializeComponent();
            ResourceManager.ApplyResources(this);
            foreach(TC_FileType fileType in TC_FileType.GetInstances())
            {
                cbFormat.Items.Add(fileType.Alias);
            }
        }
        
        /// <summary>
        /// _TcCom and _Step are assigned first because setting the selected format below can raise
        /// cbFormat_SelectedIndexChanged, which uses the component.
        /// </summary>
        internal void Populate(TC_Component tc_Com_, WZ_PropertyStep step_)
        {
            _TcCom = tc_Com_;
            _Step = step_ ; 
            _SourceEncodingStandard = (int)tc_Com_.EncodingParam.dwEncodingStandard ;
            TC_FileType fileType = TC_FileType.GetInstance(tc_Com_.EncodingStandard) ;
            if(fileType == null)
            {
                fileType = TC_FileType.Default;
            }
            cbFormat.SelectedItem = fileType.Alias ;
            // The slider's step sizes come from the component. Example: StepBitrate 1000 gives a
            // large step of 1000 and a small step of 200.
            tbQuality.SetRange(tc_Com_.MinBitrate, tc_Com_.MaxBitrate);
            tbQuality.LargeChange = tc_Com_.StepBitrate ;
            tbQuality.SmallChange = tc_Com_.StepBitrate/5 ;
            // A target outside the range falls back to the maximum. Example: range 500 to 8000
            // with target 9000 sets 8000.
            tbQuality.Value = (tc_Com_.MinBitrate > tc_Com_.TargetBitrate) || (tc_Com_.MaxBitrate < tc_Com_.TargetBitrate) ? tc_Com_.MaxBitrate : tc_Com_.TargetBitrate;
            // Setting Value from code doesn't raise TrackBar.Scroll, so the handler is called
            // directly to copy the value and refresh the list.
            tbQuality_Scroll(null, null);
            if(PSP_ENCODING_STANDARD == fileType.EncodingStandard)
            {
                //The target M4V file name should prefix to "M4V".
                txtOutputFile.Text = GetOutputFileName(PSP_FILE_NAME_PREFIX);
            }
            else
            {
                txtOutputFile.Text = GetOutputFileName(_TcCom.EncodingSource, true);
            }
            this.BringToFront();
            this.Show();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Reinitializes the component for the source with the given type and refreshes the list;
        /// any exception is swallowed and gives false.
        /// </summary>
        private bool AddFile(int encodingStandard)
        {          
            bool result = true ;
            try
            {
                _TcCom.InitParam(_TcCom.EncodingSource, TC_FileType.GetInstance(encodingStandard));
                UC_FileProperties fileProperies = new UC_FileProperties();
                fileProperies.PopulateDestinationProperty(_TcCom, _SourceEncodingStandard, lvwProperties);
                result = true ;
            }
            catch
            {
                result = false ;
            }
            return result ;
        }

        private void cbFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                TC_FileType fileType = TC_FileType.GetInstance((string)cbFormat.SelectedItem) ;
                if(fileType == null)
                {
                    fileType = TC_FileType.Default;
                }
                // The standard is set before AddFile so InitParam and the saved config both see
                // the new format; the bitrate range read below is taken after InitParam.
                _TcCom.EncodingStandard = fileType.EncodingStandard;
                AddFile(fileType.EncodingStandard);
                TC_Config.WriteVideoFormat(_TcCom.EncodingStandard);
                lblFormatDescription.Text = fileType.Description ;
                if (PSP_ENCODING_STANDARD == fileType.EncodingStandard)
                {
                    //The target M4V file name should prefix to "M4V".
                    txtOutputFile.Text = GetOutputFileName(PSP_FILE_NAME_PREFIX);
                }
                else
                {
                    txtOutputFile.Text = GetOutputFileName(_TcCom.EncodingSource, true);
                }
                // The range is set before Value, so the value picked below is checked against the
                // new format's limits.
                tbQuality.SetRange(_TcCom.MinBitrate, _TcCom.MaxBitrate);

                tbQuality.Value = (_TcCom.MinBitrate > _TcCom.TargetBitrate) || (_TcCom.MaxBitrate < _TcCom.TargetBitrate) ? _TcCom.MaxBitrate : _TcCom.TargetBitrate;
                tbQuality_Scroll(null, null);
            }
            catch(Exception GException)
            {
                LogMessages.Exception(GException);
            }
        }

        /// <summary>
        /// Strips the source's extension, takes the folder from the current EncodingDestination and
        /// stores the new path there without extension, returning only the name. Example: source
        /// "clip.avi", destination folder "E:\Out" holding only clip1.mpg: the count 1 is taken,
        /// "clip1.*" exists, so 2 is used and "clip2" is returned. On an exception it returns what
        /// was built so far, possibly empty.
        /// </summary>
        internal string GetOutputFileName(string sourceName_, bool fixed_)
        {
            string outputName = String.Empty ;

            try
            {
                string outputSourceName = Path.GetFileName(sourceName_);
                int index = outputSourceName.LastIndexOf(".");
                if (index > 0)
                {
                    outputSourceName = outputSourceName.Substring(0, index);
                }
                string outputDirectory = Path.GetDirectoryName(_TcCom.EncodingDestination);
                outputName = outputDirectory + (outputDirectory.EndsWith(@"\")?@"":@"\") + outputSourceName ;

                if(_TcCom != null && _TcCom.GenerateAutoNumberedFile)
                {
                    string [] files = Directory.GetFiles(outputDirectory, outputSourceName + "*");
                    int number = files.Length;
                    while (Directory.GetFiles(outputDirectory, outputSourceName + number.ToString() + ".*").Length > 0)
                    {
                        number++;
                    }
                    outputName += number.ToString();
                }
                _TcCom.EncodingDestination = outputName;
            }
            catch(Exception GException)
            {
                LogMessages.Exception(GException);
            }
            return Path.GetFileName(outputName) ;
        }

        /// <summary>
        /// Builds "&lt;prefix&gt;&lt;five-digit number&gt;" starting one past the count of matching
        /// files. Example: M4V00001.MP4 and M4V00002.MP4 in the folder give a count of 2, so 3 is
        /// tried and "M4V00003" is stored and returned.
        /// </summary>
        private string GetOutputFileName(string inputName_)
        {
            string outputName = String.Empty ;

            try
            {
                string outputDirectory = Path.GetDirectoryName(_TcCom.EncodingDestination);
                outputDirectory = outputDirectory + (outputDirectory.EndsWith(@"\") ? @"" : @"\");

                string[] files = Directory.GetFiles(outputDirectory, inputName_ + "*");
                int number = files.Length + 1;
                while (Directory.GetFiles(outputDirectory, inputName_ + number.ToString().PadLeft(5, '0') + ".*").Length > 0)
                {
                    number++;
                }
                outputName = number.ToString();
                outputName = inputName_ + outputName.PadLeft(5, '0');
                _TcCom.EncodingDestination = outputDirectory + outputName;
            }
            catch (Exception GException)
            {
                LogMessages.Exception(GException);
            }
            return outputName;
        }

        private void tbQuality_Scroll(object sender, EventArgs e)
        {
            // The slider value becomes the component's target bitrate, so the property list shows
            // the chosen quality.
            _TcCom.TargetBitrate = tbQuality.Value ;
            UC_FileProperties fileProperies = new UC_FileProperties();
            fileProperies.PopulateDestinationProperty(_TcCom, _SourceEncodingStandard, lvwProperties);
        }

        /// <summary>
        /// Builds the final destination from the stored folder, the output box text, which the user
        /// may have edited, and the selected format's extension. Example: folder "E:\Out", text
        /// "clip2" and extension "mpg" give "E:\Out\clip2.mpg". Edits to the name take effect only
        /// here.
        /// </summary>
        internal void PrepareEncoding()
        {
            TC_FileType fileType = TC_FileType.GetInstance((string)cbFormat.SelectedItem) ;
            string outputDirectory = Path.GetDirectoryName(_TcCom.EncodingDestination);
            outputDirectory = outputDirectory.EndsWith(@"\")?outputDirectory:outputDirectory + @"\";
            _TcCom.EncodingDestination = outputDirectory + txtOutputFile.Text + @"." + fileType.Extension ;
        }

        /// <summary>
        /// Refreshes the wizard's step display.
        /// </summary>
        internal void UpdateStatus()
        {
            IWZForm.UpdateStep();
        }

        #region Component Designer generated code
        /// <summary>
        /// The designer's bitrate range of 1044 to 2088 applies only until Populate sets the
        /// component's range.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WZ_Properties));
            this.cbFormat = new System.Windows.Forms.ComboBox();
            this.lblFormat = new System.Windows.Forms.Label();
            this.tbQuality = new System.Windows.Forms.TrackBar();
            this.lblQuality = new System.Windows.Forms.Label();
            this.lblHighQuality = new System.Windows.Forms.Label();
            this.lblLowQuality = new System.Windows.Forms.Label();
            this.lblFormatDescription = new System.Windows.Forms.Label();
            this.lvwProperties = new System.Windows.Forms.ListView();
            this.chProperty = new System.Windows.Forms.ColumnHeader();
            this.chInput = new System.Windows.Forms.ColumnHeader();
            this.chOutput = new System.Windows.Forms.ColumnHeader();
            this.txtOutputFile = new System.Windows.Forms.TextBox();
            this.lblOutoutFile = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.tbQuality)).BeginInit();
            this.SuspendLayout();
            // 
            // cbFormat
            // 
            resources.ApplyResources(this.cbFormat, "cbFormat");
            this.cbFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFormat.Name = "cbFormat";
            this.cbFormat.SelectedIndexChanged += new System.EventHandler(this.cbFormat_SelectedIndexChanged);
            // 
            // lblFormat
            // 
            this.lblFormat.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblFormat, "lblFormat");
            this.lblFormat.Name = "lblFormat";
            // 
            // tbQuality
            // 
            resources.ApplyResources(this.tbQuality, "tbQuality");
            this.tbQuality.Maximum = 2088;
            this.tbQuality.Minimum = 1044;
            this.tbQuality.Name = "tbQuality";
            this.tbQuality.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbQuality.Value = 1044;
            this.tbQuality.Scroll += new System.EventHandler(this.tbQuality_Scroll);
            // 
            // lblQuality
            // 
            this.lblQuality.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblQuality, "lblQuality");
            this.lblQuality.Name = "lblQuality";
            // 
            // lblHighQuality
            // 
            resources.ApplyResources(this.lblHighQuality, "lblHighQuality");
            this.lblHighQuality.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.lblHighQuality.Name = "lblHighQuality";
            // 
            // lblLowQuality
            // 
            this.lblLowQuality.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblLowQuality, "lblLowQuality");
            this.lblLowQuality.Name = "lblLowQuality";
            // 
            // lblFormatDescription
            // 
            this.lblFormatDescription.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblFormatDescription, "lblFormatDescription");
            this.lblFormatDescription.Name = "lblFormatDescription";
            // 
            // lvwProperties
            // 
            resources.ApplyResources(this.lvwProperties, "lvwProperties");
            this.lvwProperties.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chProperty,
            this.chInput,
            this.chOutput});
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
            // chInput
            // 
            resources.ApplyResources(this.chInput, "chInput");
            // 
            // chOutput
            // 
            resources.ApplyResources(this.chOutput, "chOutput");
            // 
            // txtOutputFile
            // 
            resources.ApplyResources(this.txtOutputFile, "txtOutputFile");
            this.txtOutputFile.Name = "txtOutputFile";
            // 
            // lblOutoutFile
            // 
            this.lblOutoutFile.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblOutoutFile, "lblOutoutFile");
            this.lblOutoutFile.Name = "lblOutoutFile";
            // 
            // WZ_Properties
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.txtOutputFile);
            this.Controls.Add(this.lblOutoutFile);
            this.Controls.Add(this.lvwProperties);
            this.Controls.Add(this.lblFormatDescription);
            this.Controls.Add(this.lblHighQuality);
            this.Controls.Add(this.lblLowQuality);
            this.Controls.Add(this.tbQuality);
            this.Controls.Add(this.lblQuality);
            this.Controls.Add(this.cbFormat);
            this.Controls.Add(this.lblFormat);
            this.Name = "WZ_Properties";
            ((System.ComponentModel.ISupportInitialize)(this.tbQuality)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
