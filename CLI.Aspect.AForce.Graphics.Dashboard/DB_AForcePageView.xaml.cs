using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.Localization.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.AForce.Graphics.Dashboard
{
  using AForce = VELVIVEX.Localization.Foundation.Private.AForce;

  /// <summary>
  /// Displays the legal agreement and the performance modes
  /// </summary>
  public partial class DB_AForcePageView : UserControl
  {

    /// <summary>
    /// Default Constructor
    /// </summary>
    public DB_AForcePageView()
    {
      //Initialize the UI component
      InitializeComponent();

      //Event handling
      AForcePanel.Loaded += AForcePanel_Loaded;
      // Both handlers pin MinHeight to the panel's current height so the control cannot be laid
      // out shorter than its content.
      AForcePanel.SizeChanged += AForcePanel_SizeChanged;
    }

    #region Event Handling

    /// <summary>
    /// OnSizeChanged processing to control resizing down
    /// </summary>
    private void AForcePanel_SizeChanged(object sender, SizeChangedEventArgs e)
    {
      // A measure with an empty size forces layout to re-evaluate against the new minimum height.
      this.MinHeight = AForcePanel.ActualHeight;
      this.Measure(new Size());
    }

    /// <summary>
    /// Loaded processing to control resizing down and to fill in the hyperlinks
    /// </summary>
    private void AForcePanel_Loaded(object sender, RoutedEventArgs e)
    {
      this.MinHeight = AForcePanel.ActualHeight;
      this.Measure(new Size());

      //Load up hyperlinks
      LoadLink(tbLegalAgreement_Text, AForce.LegalAgreement_Text);
      // Text and links are built in code rather than XAML because the hyperlink sits inside
      // localized text.
      LoadLink(tbPerformanceModes_Desc, AForce.PerformanceModes_Text);
    }

    /// <summary>
    /// Loads a filled in hyperlink and text blocks from the formatted string
    /// </summary>
    /// <param name="tb">The text block to fill</param>
    /// <param name="formattedString">The text holding the link placeholder</param>
    private void LoadLink(TextBlock tb, string formattedString)
    {
      tb.Inlines.Clear();
      // Each "%s" is replaced by the link text; the last occurrence becomes the clickable part and
      // everything else stays plain text.
      string formattedLink = formattedString.Replace("%s", (AForce.LANLETRA_Link));
      // If the link text is absent, start is -1 and Substring throws, so the localized string must
      // contain the placeholder or the link.
      int start = formattedLink.LastIndexOf(AForce.LANLETRA_Link, StringComparison.InvariantCulture);
      tb.Inlines.Add(new Run(formattedLink.Substring(0, start)));
      Hyperlink link = new Hyperlink(new Run(AForce.LANLETRA_Link));
      link.Click += link_Click;
      tb.Inlines.Add(link);
      // The tail after the link may be empty, which adds an empty run.
      tb.Inlines.Add(new Run(formattedLink.Substring(start + AForce.LANLETRA_Link.Length)));
    }


    /// <summary>
    /// Launches the legal agreement
    /// </summary>
    private void link_Click(object sender, RoutedEventArgs e)
    {
      // Every link opens the same target regardless of which text block it sits in.
      Utilities.Browse(AForce.LANLETRA_Link);
    }
    #endregion
  }
}
