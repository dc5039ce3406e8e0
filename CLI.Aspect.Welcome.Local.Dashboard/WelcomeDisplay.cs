/*
 * A docked UserControl that hosts the WebBrowser ActiveX control and navigates it to a local
 * welcome HTML page. The constructor first chooses the page name (the FireMV page when that flag
 * is set and the file exists), then builds the controls, then loads the caption, then navigates.
 * The control ends up hidden. Show and Hide with a tree node check that the control is not
 * disposed and that the node is not null, then toggle visibility. The page comes from the folder
 * for the current UI culture when that folder holds it, otherwise from the base Welcome folder.
 */
namespace VELVIVEX.CLI.Aspect.Welcome.Local.Dashboard {
    using System;
    using System.Resources;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.IO;
    using System.Text;
    using System.Globalization;
    using System.Threading;

    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.CLI.Component.Client.Shared;

    public class WelcomeDisplay : System.Windows.Forms.UserControl {

        private const string FormName = "WelcomeDisplay";

        private AxSHDocVw.AxWebBrowser axWebBrowser1;
        /// <summary>
        /// Default page name; CheckForFireMVFile replaces it with SFireMV when that file is
        /// present.
        /// </summary>
        private string SWelcomeFileName = "welcome_generic.html";
        private string SFireMV = "welcome_FMV.html";

        /// <summary>
        /// CheckForFireMVFile runs before NewWelcomePg so that navigation uses the chosen name;
        /// InitializeComponent runs before LoadResources and NewWelcomePg, which use groupBox1 and
        /// axWebBrowser1.
        /// </summary>
        internal WelcomeDisplay(StringHolder stringHolder_, IDBAspect iDBAspect_, bool isFireMV_) {
            if(null == stringHolder_ || null == iDBAspect_) {
                throw new System.ArgumentNullException("Null Parameters: "); 
            }

            disposed            = false;
            this.stringHolder   = stringHolder_;
            this.iDBAspect      = iDBAspect_;
            if(isFireMV_) {
                CheckForFireMVFile();
            }

            InitializeComponent();
            LoadResources();
            NewWelcomePg();
            this.Dock           = DockStyle.Fill;
            // Starts hidden until Show is called with a node.
            this.Hide();
        }

        // Clean up any resources being used.
        protected override void Dispose(bool disposing_) {
            // The disposed flag turns repeat calls into no-ops; the finally block disposes the
            // base even if disposing the components throws.
            if(!disposed) {
                disposed        = true;
                try { 
                    if(disposing_) {
                        if(null != components) {
                            components.Dispose();
                            components = null;
                        }
                    }
                } finally {
                    base.Dispose(disposing_);
                }
            }
        }

        /// <summary>
        /// The node is only checked for null; visibility does not depend on which node is passed.
        /// </summary>
        internal void Show(IDBTreeNodeLeaf nodeToShow_) {
	        if (disposed) {
                throw new ObjectDisposedException(FormName);
            }

            if(null == nodeToShow_) {
                Services.ReportNullArgumentAndThrowException("nodeToShow");
            }
            
            this.Show();
        }

        internal void Hide(IDBTreeNodeLeaf nodeToHide_) {
	        if (disposed) {
                throw new ObjectDisposedException(FormName);
            }

            if(null == nodeToHide_) {
                Services.ReportNullArgumentAndThrowException("nodeToHide");
            }

            this.Hide();
        }

        // this form does not have anything to initialize the initial values so we throw the exception
        internal void SetDefaults() {
            // Always throws, so callers must not ask this display for defaults.
            throw new Exception("Defaults method should never been called, since the aspect does not have defaults!");

        }

        /// <summary>
        /// Reads the caption again for the current thread's UI culture, replacing the text
        /// InitializeComponent applied.
        /// </summary>
        public void LoadResources() {
            ResourceManager resources   = new ResourceManager(typeof(WelcomeDisplay));
            CultureInfo culture         = Thread.CurrentThread.CurrentUICulture;

            groupBox1.Text              = resources.GetString("groupBox1.Text",culture);
        }

        /// <summary>
        /// Lists the *.html files in the base Welcome folder and strips the folder prefix, so
        /// "C:\App\Welcome\welcome_FMV.html" becomes "welcome_FMV.html" before the exact compare;
        /// on any exception it logs, returns false and keeps the default name.
        /// </summary>
        private bool CheckForFireMVFile() {
            bool found = false;

            try {
                String strPath = System.AppDomain.CurrentDomain.BaseDirectory.ToString()+"Welcome\\";
                string[] ss = Directory.GetFiles(strPath, "*.html");

                foreach(string s in ss) {
                    ss.SetValue(s.Remove(0, strPath.Length), Array.IndexOf(ss, s));
                }

                foreach(string file in ss) {
                    // An ordinal, case-sensitive match, so a file named with different case is not
                    // selected.
                    if(file.Equals(SFireMV)) {
                        SWelcomeFileName = SFireMV;
                        found = true;
                        break;
                    }
                }
            }
            catch(Exception ex)
            {
                Services.Exception(ex);
            }

            return found;
        }

        /// <summary>
        /// loading the pages to the web browser
        /// </summary>

        // This method controls which directory to take the html files from
        // depending if it has being localized already or not then loads them into the app
        private void NewWelcomePg()
        {
            object flags = 0;
            object targetFrameName=String.Empty;

            // For a UI culture named "de-DE" the candidate folder is "<base>de-DE\Welcome\".
            string  currentCulture      = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
            string   subFolder           = currentCulture + @"\Welcome\";
            string   root                = System.AppDomain.CurrentDomain.BaseDirectory.ToString();
            string   acePluginsDirectory = root + subFolder;
                    
            bool     foundFiles  = false;

            if(Directory.Exists(acePluginsDirectory))
            {
                String []files = Directory.GetFiles(acePluginsDirectory,"*.html");

                if(files.Length > 0)
                {
                    for( int i = 0; i < files.Length; ++i)
                    {
                            // The culture folder is used only if it holds the file name that is
                            // finally loaded.
                            if(files[i].EndsWith(SWelcomeFileName))
                            {
                                foundFiles = true;
                                break;
                            }
                    }
                }
            }

            // The base Welcome folder is used when the culture folder is missing, has no HTML
            // files, or lacks the chosen page.
            if(!foundFiles)
            {
                subFolder = @"Welcome\";
            }

            // The COM Navigate call takes its optional arguments as object references, which is
            // why flags and the frame name are boxed locals.
            axWebBrowser1.Navigate(root + subFolder + SWelcomeFileName,ref flags,ref targetFrameName,ref targetFrameName,ref targetFrameName);
        }



        /// <summary>
        /// Wired to Load in InitializeComponent and does nothing.
        /// </summary>
        private void WelcomeDisplay_Load(object sender, System.EventArgs e) {}

        private IDBAspect      iDBAspect;
    
        private StringHolder   stringHolder;

        private bool disposed;

        private System.Windows.Forms.GroupBox      groupBox1;
        private System.Windows.Forms.Label         lblstrMenuName;
        private System.ComponentModel.Container    components;
        private System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
        private System.Windows.Forms.Label button1_label = new System.Windows.Forms.Label();
        private System.Windows.Forms.Label button2_label = new System.Windows.Forms.Label();

        /// <summary>
        /// The browser's saved ActiveX state is restored from resources, and the group box caption
        /// set here is overwritten later by LoadResources.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WelcomeDisplay));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblstrMenuName = new System.Windows.Forms.Label();
            this.axWebBrowser1 = new AxSHDocVw.AxWebBrowser();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblstrMenuName);
            this.groupBox1.Controls.Add(this.axWebBrowser1);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lblstrMenuName
            // 
            resources.ApplyResources(this.lblstrMenuName, "lblstrMenuName");
            this.lblstrMenuName.Name = "lblstrMenuName";
            this.lblstrMenuName.Tag = "";
            // 
            // axWebBrowser1
            // 
            resources.ApplyResources(this.axWebBrowser1, "axWebBrowser1");
            this.axWebBrowser1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWebBrowser1.OcxState")));
            // 
            // WelcomeDisplay
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.groupBox1);
            this.Name = "WelcomeDisplay";
            this.Load += new System.EventHandler(this.WelcomeDisplay_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
