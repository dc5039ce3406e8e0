/*
 * A WinForms label that keeps the caller's text and displays it pushed down by leading line
 * breaks, so it sits at the bottom of the client area. The padding is recomputed whenever the
 * text, the font or the client size changes, while the Text getter returns the unpadded text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Foundation.Client.Controls
{
    //-------------------------------------------------------------------------------------
    /// <summary>
    /// The Label control will span from the top of the client area of the parent control. 
    /// This implementation instead spans from the bottom of the client area. 
    /// The text property is accessible like a normal label.
    /// </summary>
    public sealed class AutoLabel : Label
    {
        /// <summary>
        /// The text as set by the caller, without padding; the setter and constructor keep it
        /// non-null.
        /// </summary>
        private string originalText;
        //-------------------------------------------------------------------------------------
        public override string Text
        {
            get
            {
                return this.originalText;
            }
            set
            {
                // A null value is stored as an empty string, so later measuring never sees null.
                this.originalText = value ?? String.Empty;
                base.Text = PrependLineBreaks(this.originalText, this);
            }
        }
        //-------------------------------------------------------------------------------------
        public AutoLabel() 
            : base()
        {
            this.originalText = String.Empty;
        }
        //-------------------------------------------------------------------------------------
        protected override void OnFontChanged(EventArgs e)
        {
            // The padding depends on font height, so it is rebuilt before the base handler runs.
            base.Text = PrependLineBreaks(this.originalText, this);
            base.OnFontChanged(e);
        }
        //-------------------------------------------------------------------------------------
        protected override void OnClientSizeChanged(EventArgs e)
        {
            base.Text = PrependLineBreaks(this.originalText, this);
            base.OnClientSizeChanged(e);
        }
        //-------------------------------------------------------------------------------------
        private static string PrependLineBreaks(string text, Control context)
        {
            // With empty text or a zero-height font, measuring is skipped and a single trailing
            // newline is returned.
            if (text.Equals(String.Empty) || context.Font.Height == 0)
            {
                return text + '\n';
            }

            Graphics graph = context.CreateGraphics();
            int lines = (int) TextRenderer.MeasureText(graph, " ", context.Font).Width;
            int originalLineWidth = lines;
            int spacing = originalLineWidth + context.ClientSize.Width;
            // The wrap width is 2 × one-space width + client width − two-space width, e.g. 8, 100
            // and 12 give 104.
            lines += spacing - (int) TextRenderer.MeasureText(graph, "  ", context.Font).Width;
            // The height left over after the wrapped text is divided by one font line height and
            // truncated, e.g. (100 − 40) / 15 gives 4 lines.
            lines = (int)((context.ClientSize.Height -
                (int) TextRenderer.MeasureText(graph, text, context.Font, new Size(lines, context.ClientSize.Height), TextFormatFlags.WordBreak).Height) /
                context.Font.GetHeight(graph));
            // Text taller than the client area gives a negative count, which becomes 0.
            lines = 0 < lines ? lines : 0;

            string prependedText;
            switch (lines)
            {
                // With no spare line the text is not shifted, and a newline is appended instead.
                case 0:
                    prependedText = text + '\n';
                    break;
                case 1:
                    prependedText = '\n' + text;
                    break;
                case 2:
                    prependedText = "\n\n" + text;
                    break;
                case 3:
                    prependedText = "\n\n\n" + text;
                    break;
                // Emits exactly as many newlines as spare lines, e.g. 6 gives four plus two more.
                default:
                    prependedText = "\n\n\n\n";
                    lines -= 4;
                    while (0 < lines)
                    {
                        prependedText += '\n';
                        --lines;
                    }
                    prependedText += text;
                    break;
            }

            return prependedText;
        }
    }
    //-------------------------------------------------------------------------------------
}
