using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Foundation.Client.Controls
{
    /// <summary>
    /// Provides for a user to change the text and have the control break the lines and also resize appropriately.
    /// By default if you set more text than can fit within this control, you will not see the boxes borders grow so this custom control
    /// attempts to handle this problem by breaking the text into lines and growing and shrinking the control as necessary.
    /// </summary>
    public class AutoSizeText : Label
    {
        private System.ComponentModel.IContainer components;

        public override string Text
        {
            get
            {
                return Text_;
            }
            set
            {
                Text_ = value;
                // Every assignment rebuilds the broken lines and the preferred size, so the text
                // must be set after Font and MaximumSize are final.
                base.Text = BreakTextIntoLines();
            }
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            // Ignores the proposed size and returns what the last text break computed; before any
            // text is set this is 100 by 100.
            return PreferedSize_;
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
                LineSize_ = lineSize;
                LineText_ = lineText;
            }
        }

        private string Text_ = string.Empty;
        private Size PreferedSize_ = new Size(DEFAULT_MIN_WIDTH, DEFAULT_MIN_HEIGHT);
        private static readonly int DEFAULT_MAX_WIDTH = 600;
        private static readonly int DEFAULT_MIN_WIDTH = 100;
        private static readonly int DEFAULT_MAX_HEIGHT = 400;
        private static readonly int DEFAULT_MIN_HEIGHT = 100;
        private List<Line> Lines_;

        private string BreakTextIntoLines()
        {
            string lineText = string.Empty;
            if (Text_ == null)
            {
                // A null assignment reaches this check and throws, unlike a normal Label, which
                // accepts null.
                throw new Exception("Text can't be null");
            }

            Graphics g = CreateGraphics();

            // Splits on single spaces only, so runs of spaces give empty words, which are joined
            // back with a space.
            string[] words = Text_.Trim().Split(new char[] { ' ' });

            string currentLine = string.Empty;
            string currentPhrase = string.Empty;
            SizeF currentWordSize = new SizeF();
            Lines_ = new List<Line>();
            for (int wordIndex = 0; wordIndex < words.Length; wordIndex++)
            {
                string nextWord = words[wordIndex];
                // Words narrower than the maximum width are added to the current line; wider words
                // are split by character below.
                if (g.MeasureString(nextWord, Font).Width < MaximumSize.Width)
                {
                    currentPhrase += (string.IsNullOrEmpty(currentPhrase) ? string.Empty : " ") + nextWord;
                    SizeF stringLength = g.MeasureString(currentPhrase, Font);

                    if (stringLength.Width < MaximumSize.Width)
                    {
                        currentWordSize = stringLength;
                        currentLine = currentPhrase;

                        if (wordIndex == words.Length - 1)
                        {
                            Line nextLine = new Line(currentWordSize, currentLine);
                            Lines_.Add(nextLine);
                        }
                    }
                    else
                    {
                        // Overflow closes the current line and steps the index back, so the same
                        // word is tried again as the first word of a new line.
                        Line nextLine = new Line(currentWordSize, currentLine);
                        Lines_.Add(nextLine);
                        wordIndex--;
                        currentPhrase = currentLine = string.Empty;
                    }
                }
                else
                {
                    string partialWord = currentPhrase + (string.IsNullOrEmpty(currentPhrase) ? string.Empty : " ");
                    // Tries ever shorter prefixes until one fits, emits it as a line and steps
                    // back to retry the rest; if no prefix fits after a pending phrase, that phrase
                    // is closed as a line and the word retried; if none fits alone, it is skipped.
                    for (int charIndex = nextWord.Length - 1; charIndex > 0; charIndex--)
                    {
                        var stringLength = g.MeasureString(partialWord + nextWord.Substring(0, charIndex), Font);
                        if (stringLength.Width < MaximumSize.Width)
                        {
                            currentPhrase = partialWord + nextWord.Substring(0, charIndex);
                            Line nextLine = new Line(stringLength, currentPhrase);
                            Lines_.Add(nextLine);
                            currentWordSize = stringLength;
                            // The leftover part replaces the word in the array so the retry
                            // handles only the unplaced characters.
                            words[wordIndex] = nextWord.Substring(charIndex);
                            currentPhrase = currentLine = string.Empty;
                            wordIndex--;
                            break;
                        }
                    }
                    if (!string.IsNullOrEmpty(currentPhrase))
                    {
                        Lines_.Add(new Line(currentWordSize, currentLine));
                        currentPhrase = currentLine = string.Empty;
                        wordIndex--;
                    }
                }
            }

            float width = 0;
            float height = 0;
            int counter = 0;
            foreach (Line line in Lines_)
            {
                counter++;
                width = Math.Max(width, line.LineSize.Width);
                height += line.LineSize.Height;
                lineText += line.LineText;
                // Lines are joined with a line break between them but none after the last.
                if (counter < Lines_.Count)
                {
                    lineText += Environment.NewLine;
                }
            }

            width = Math.Max(width, MinimumSize.Width);
            height = Math.Max(height, MinimumSize.Height);

            // One pixel is added to each dimension so truncating the float sizes never cuts off
            // the last pixel of text.
            PreferedSize_ = new Size((int)width + 1, (int)height + 1);

            return lineText;
        }

        private void Init()
        {
            MaximumSize = new Size(DEFAULT_MAX_WIDTH, DEFAULT_MAX_HEIGHT);
            MinimumSize = new Size(DEFAULT_MIN_WIDTH, DEFAULT_MIN_HEIGHT);
            ParentChanged += new EventHandler(AutoSizeText_ParentChanged);
            BorderStyle = BorderStyle.None;
        }

        /// <summary>
        /// Copies the parent's background once, on each new parent; later parent color changes are
        /// not followed.
        /// </summary>
        void AutoSizeText_ParentChanged(object sender, EventArgs e)
        {
            if (Parent != null)
            {
                this.BackColor = Parent.BackColor;
            }
        }

        public AutoSizeText()
        {
            InitializeComponent();

            // Init runs after InitializeComponent in both constructors, so the size limits and
            // handler are set the same way whichever one is used.
            Init();
        }

        public AutoSizeText(System.ComponentModel.IContainer container)
        {
            // Required for Windows.Forms Class Composition Designer support
            container.Add(this);

            InitializeComponent();

            Init();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
