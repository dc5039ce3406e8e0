using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Foundation.Controls
{
    /// <summary>
    /// Summary description for AutoSizeText.
    /// NOTE: The Text property exists in the base class (Label), so be sure to use Text_ instead 
    /// as the variable storing the original un-modified text.
    /// </summary>
    public class AutoSizeText : Label
    {
        /// <summary>
        /// Init applies these defaults to MaximumSize and MinimumSize. MaximumSize.Width is the
        /// wrapping limit.
        /// </summary>
        private static readonly int DEFAULT_MAX_WIDTH = 600;
        private static readonly int DEFAULT_MIN_WIDTH = 100;
        private static readonly int DEFAULT_MAX_HEIGHT = 400;
        private static readonly int DEFAULT_MIN_HEIGHT = 100;
        /// <summary>
        /// Holds the text as assigned. base.Text holds the wrapped copy with inserted line breaks.
        /// </summary>
        private string Text_ = string.Empty;
        private System.Drawing.Size PreferedSize_ = new System.Drawing.Size(DEFAULT_MIN_WIDTH, DEFAULT_MIN_HEIGHT);

        private List<Line> Lines_;

        private System.ComponentModel.IContainer components;

        public override string Text
        {
            get
            {
                return this.Text_;
            }
            set
            {
                Text_ = value;
                // Wrapping uses MaximumSize and Font as they are now. Changing either later does
                // not re-wrap until Text is assigned again.
                base.Text = BreakTextIntoLines();
            }
        }

        private struct Line
        {
            private SizeF LineSize_;
            private string LineText_;

            public string LineText
            {
                get
                {
                    return LineText_;
                }
            }

            public SizeF LineSize
            {
                get
                {
                    return LineSize_;
                }
            }

            public Line(SizeF lineSize, string lineText)
            {
                this.LineSize_ = lineSize;
                this.LineText_ = lineText;

            }
        }
        // constructor

        public AutoSizeText()
        {
            InitializeComponent();
            Init();
        }

        public AutoSizeText(System.ComponentModel.IContainer container)
        {
            // Adding to the container ties this label's disposal to the container.
            container.Add(this);

            InitializeComponent();
            Init();
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            // proposedSize is ignored. The size always comes from the last wrap.
            return PreferedSize_;
        }

        /// <summary>
        /// Break Text_ property value into lines and store it into the Lines_ list.
        /// </summary>
        private string BreakTextIntoLines()
        {
            string brokenText = string.Empty;

            // Null is rejected. Empty text produces no lines, so the size falls back to
            // MinimumSize plus one, 101 by 101 with the defaults.
            if (Text_ == null) throw new Exception("Text can't be null");

            Graphics g = this.CreateGraphics();

            string trimedText = Text_.Trim();
            // The text is split on single spaces only. Tabs and line breaks stay inside words, and
            // runs of spaces give empty words that add extra spaces to the line.
            string[] words = trimedText.Split(new Char[] { ' ' });
            string lastLine = string.Empty;
            string tempStr = string.Empty;
            SizeF lastLineSize = new SizeF();

            // Start a new list of lines
            Lines_ = new List<Line>();
            // Go through the words and format the text into the max possible width of the text field

            for (int i = 0; i < words.Length; i++)
            {
                // the word is as accurate as we're going to get
                string word = words[i];

                // get the width of a single word
                SizeF wordSize = g.MeasureString(word, Font);
                // Strict less-than: a word exactly MaximumSize.Width wide goes to the
                // character-splitting branch.
                if (wordSize.Width < MaximumSize.Width)
                {
                    // add the word to the running line
                    tempStr += ((String.IsNullOrEmpty(tempStr)) ? string.Empty : " ") + word;

                    // get the width of the accumulated lines...
                    SizeF lastLineSizeF = g.MeasureString(tempStr, Font);
                    if (lastLineSizeF.Width < MaximumSize.Width)
                    {
                        lastLineSize = lastLineSizeF;
                        // the accumulated lines are less then the Max Width, keep adding words
                        lastLine = tempStr;
                        // The final word closes its line here. Earlier lines are closed only when
                        // the next word overflows.
                        if (i == words.Length - 1)
                        {
                            Line line = new Line(lastLineSize, lastLine);
                            Lines_.Add(line);
                        }
                    }
                    else
                    {
                        // this word needs to be on the next line since the current accumulated lines is greater then the MaxWidth property
                        Line line = new Line(lastLineSize, lastLine);

                        Lines_.Add(line);
                        // Stepping back makes the overflowing word the first word of a fresh line.
                        i--;

                        tempStr = lastLine = string.Empty;
                    }
                }
                else
                {
                    // word width is greater then MaximumWidth property...
                    // break it into lines
                    string appendStr = tempStr + ((String.IsNullOrEmpty(tempStr)) ? string.Empty : " ");

                    // Prefixes are tried longest first. If only "abcde" of "abcdefgh" fits,
                    // "abcde" becomes a line and "fgh" replaces the word so the step back
                    // re-examines it.
                    for (int k = word.Length - 1; k > 0; k--)
                    {
                        // add letters until we get to the width requirements
                        SizeF size = g.MeasureString(appendStr + word.Substring(0, k), Font);

                        if (size.Width < MaximumSize.Width)
                        {
                            tempStr = appendStr + word.Substring(0, k);
                            Line line = new Line(size, tempStr);
                            Lines_.Add(line);
                            lastLineSize = size;
                            words[i] = word.Substring(k);
                            tempStr = lastLine = string.Empty;
                            i--;

                            break;
                        }
                    }
                    // No prefix fits after the running line: close it and retry the word alone.
                    if (!String.IsNullOrEmpty(tempStr))
                    {
                        Lines_.Add(new Line(lastLineSize, lastLine));
                        tempStr = lastLine = string.Empty;
                        i--;
                    }
                }
            }

            float totalWidth = 0.0f;
            float totalHeight = 0.0f;
            int count = 0;

            // all the lines are formatted correctly, let's get the totalWidths and heights and build the resulting string
            foreach (Line line in Lines_)
            {
                ++count;
                totalWidth = Math.Max(totalWidth, line.LineSize.Width);

                totalHeight += line.LineSize.Height;
                brokenText += line.LineText;
                // No line break is added after the last line.
                if (count < Lines_.Count)
                {
                    brokenText += System.Environment.NewLine;
                }
            }

            totalWidth = Math.Max(totalWidth, MinimumSize.Width);
            totalHeight = Math.Max(totalHeight, MinimumSize.Height);
            // Adding one offsets the truncating cast: a width of 240.6 becomes 241.
            PreferedSize_ = new Size((int)totalWidth + 1, (int)totalHeight + 1);

            return brokenText;
        }

        /// <summary>
        /// Initialize some default properties.
        /// </summary>
        private void Init()
        {
            MaximumSize = new Size(DEFAULT_MAX_WIDTH, DEFAULT_MAX_HEIGHT);

            MinimumSize = new System.Drawing.Size(DEFAULT_MIN_WIDTH, DEFAULT_MIN_HEIGHT);
            // The background copies the parent's color only when the parent changes. Later color
            // changes on the parent are not followed.
            this.ParentChanged += new System.EventHandler(this.AutoSizeText_ParentChanged);
            BorderStyle = BorderStyle.None;
        }

        private void AutoSizeText_ParentChanged(object sender, System.EventArgs e)
        {
            if (this.Parent != null)
            {
                this.BackColor = this.Parent.BackColor;
            }
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
