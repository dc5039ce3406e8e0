using System;
using System.Runtime.Remoting.Contexts;
using System.Windows;
using System.Windows.Controls;


namespace VELVIVEX.CLI.Aspect.LanviNex.Graphics.Dashboard
{
    /// <summary>
    /// user control for displaying LANLETRA Home page.
    /// </summary>
    public partial class DB_LanviNexPageView : UserControl
    {

        /// <summary>
        /// Setting WebURL starts navigation through OnWebURLChangedStatic; setting it to the value
        /// it already holds raises no change and does not reload the page.
        /// </summary>
        public static readonly DependencyProperty WebURLProperty =
            DependencyProperty.Register("WebURL", typeof(string), typeof(DB_LanviNexPageView), new PropertyMetadata("", new PropertyChangedCallback(OnWebURLChangedStatic)));

        /// <summary>
        /// get or set the url for web browser control to display.
        /// </summary>
        public string WebURL
        {
            get { return (string)this.GetValue(WebURLProperty); }
            set { this.SetValue(WebURLProperty, value); }
        }

        private static void OnWebURLChangedStatic(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var target = d as DB_LanviNexPageView;

            // The callback is registered for this class only, so the cast fails only for an
            // unexpected owner, which is then ignored.
            if (target != null)
            {
                try
                {
                    // new Uri throws on an empty, relative or malformed string and on null, so the
                    // default "" and clearing WebURL end up logged here and leave the current page
                    // loaded.
                    target.WebBrowser1.Navigate(new Uri((string)e.NewValue));
                }
                catch (Exception ex)
                {
                    LOG.Foundation.LogMessages.LogError(ex.ToString());
                }
            }
        }


        public static readonly DependencyProperty WebBrowserDocumentProperty =
            DependencyProperty.Register("WebBrowserDocument", typeof(object), typeof(DB_LanviNexPageView), new PropertyMetadata(null));

        /// <summary>
        /// get the HTML document for the current loaded URL.
        /// </summary>
        public object WebBrowserDocument
        {
            get
            {
                return this.GetValue(WebBrowserDocumentProperty);
            }
            set
            {
                try
                {
                    // The document is stored as object so hosts can bind to it without referencing
                    // Windows Forms types; a failed set is dropped and the old value stays.
                    this.SetValue(WebBrowserDocumentProperty, value);
                }
                catch
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DB_LanviNexPageView"/> class.
        /// </summary>
        public DB_LanviNexPageView()
        {
            InitializeComponent();

            //disable drag and drop control for web browser control
            this.WebBrowser1.AllowWebBrowserDrop = false;

            //Clean up the resources for WebBrowser when the dispatcher shuts down
            this.Dispatcher.ShutdownStarted += (s, args) => DB_LanviNexPageView_Unloaded(this, new RoutedEventArgs());
        }

        /// <summary>
        /// the event to fire when click occurs on a url
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WebBrowser1_Navigating(object sender, System.Windows.Forms.WebBrowserNavigatingEventArgs e)
        {
            //show the loading text
            this.LoadingText.Visibility = System.Windows.Visibility.Visible;

            // Navigation is never cancelled here; the notice shows for every navigation, including
            // links clicked inside the page.
            return;
        }

        /// <summary>
        /// event handler for when the web browser finishes loading a url.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WebBrowser1_DocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
        {
            //hide the loading text
            this.LoadingText.Visibility = System.Windows.Visibility.Collapsed;

            //set the current web url document.
            this.WebBrowserDocument = this.WebBrowser1.Document ;

            return;
        }

        /// <summary>
        /// Unloaded can fire when the view is detached from the tree, not only when the dashboard
        /// closes.
        /// </summary>
        private void DB_LanviNexPageView_Unloaded(object sender, RoutedEventArgs e)
        {
            //clean up the web browser control.
            this.WebBrowser1.Dispose();
            // Nulling the field makes any later handler that touches WebBrowser1 throw, so the
            // view cannot be shown again after shutdown starts.
            this.WebBrowser1 = null;
        }
    }
}
