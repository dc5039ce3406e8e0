/*
 * Draws the control's Content string as outlined Arial Bold text by turning it into a geometry on
 * each render, then filling and stroking that shape.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Globalization;

namespace VELVIVEX.CLI.Foundation.Client.Controls
{
    public class IdentifyText : ContentControl
    {
        Geometry _textGeometry;

        protected override void OnRender(DrawingContext drawingContext)
        {
            // The geometry is rebuilt on every render, so changes to Content or Tag show up the
            // next time the control draws.
            CreateText();
            Brush fill = new SolidColorBrush(Color.FromRgb(130, 200, 250));
            Pen outLine = new Pen(new SolidColorBrush(Colors.Black), 3.0);
            drawingContext.DrawGeometry(fill, outLine, _textGeometry);
        }

        public void CreateText()
        {
            // Content must be a string and Tag a boxed double that gives the font size; any other
            // types fail these casts.
            FormattedText formattedText = new FormattedText((string)Content,  CultureInfo.CurrentUICulture, FlowDirection.LeftToRight,
            new Typeface(new FontFamily("Arial"), FontStyles.Normal, FontWeights.Bold, FontStretches.Normal), (double)Tag, Brushes.Black);
            // The glyph shapes are placed at the control's top-left corner.
            _textGeometry = formattedText.BuildGeometry(new Point(0, 0));
        }

    }
}
