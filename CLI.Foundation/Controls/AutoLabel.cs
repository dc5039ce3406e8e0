using System;
using System.Drawing;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Foundation.Controls {
	public sealed class AutoLabel : Label {
		private string originalText;

		/// <summary>
		/// Returns the unpadded text; base.Text holds the padded copy.
		/// </summary>
		public override String Text {
			get {
				return originalText;
			}
			set {
				// Null becomes empty so text.Equals cannot throw.
				originalText = value ?? string.Empty;
				base.Text = PrependLineBreaks(originalText, this);
			}
		}

		public AutoLabel() {
			originalText = string.Empty;
		}

		protected override void OnFontChanged(EventArgs e) {
			base.Text = PrependLineBreaks(originalText, this);
			base.OnFontChanged(e);
		}

		protected override void OnClientSizeChanged(EventArgs e) {
			base.Text = PrependLineBreaks(originalText, this);
			base.OnClientSizeChanged(e);
		}

		private static string PrependLineBreaks(string text, Control context) {
			if (text.Equals(string.Empty) || context.Font.Height == 0) // Thanks TrueType Font
				return text + "\n";

			var graphics = context.CreateGraphics();

			//Get the width of 1 space as well as 2 spaces
			int spaceWidth = TextRenderer.MeasureText(graphics, " ", context.Font).Width;
			// Twice the one-space width minus the two-space width leaves the padding MeasureText
			// adds, e.g. 10 + 10 - 14 gives ClientSize.Width + 6.
			var width = spaceWidth + spaceWidth
				+ context.ClientSize.Width - TextRenderer.MeasureText(graphics, "  ", context.Font).Width;

			//Get how high the wrapped text is
			int maxHeight = TextRenderer.MeasureText(graphics, text, context.Font,
				new Size(width, context.ClientSize.Height), TextFormatFlags.WordBreak).Height;

			//Figure out how many lines we'd need to push the text to the bottom of the control
			var lineCount = (int)((context.ClientSize.Height - maxHeight)
				/ context.Font.GetHeight(graphics));
			// Text taller than the control gives a negative count.
			lineCount = 0 < lineCount ? lineCount : 0;

			switch (lineCount) {
				case 0:  return text + "\n";
				case 1:  return "\n" + text;
				case 2:  return "\n\n" + text;
				case 3:  return "\n\n\n" + text;
				default:
					var newLines = "\n\n\n\n";
					lineCount -= 4;
					while (0 < lineCount--) newLines += "\n";
					return newLines + text;
			}
		}
	}
}
