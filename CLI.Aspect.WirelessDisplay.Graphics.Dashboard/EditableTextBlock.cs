namespace VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Dashboard
{
    /// <summary>
    /// A text block whose text can be edited in place: EditableTextBlockAdorner lays a text box of at most
    /// MaxLength characters over it.
    /// </summary>
    public class EditableTextBlock : System.Windows.Controls.TextBlock
    {
        public int MaxLength { get; set; }
    }
}
