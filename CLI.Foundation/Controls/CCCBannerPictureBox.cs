using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Foundation.Controls
{
    /// <summary>
    /// Picture box that paints an optional icon at the left and a single line of text to its right.
    /// The font shrinks until the text fits.
    /// </summary>
    [DefaultProperty("BannerText"),
    ToolboxBitmap(typeof(PictureBox))]
    public class CCCBannerPictureBox : System.Windows.Forms.PictureBox
    {
        
        #region Private Fields

        private const int ICON_START_POS = 0;
        private string BannerText_ = string.Empty;
        private Icon BannerIcon_;
        private ContentAlignment TextAlignment_ = ContentAlignment.MiddleCenter;
        /// <summary>
        /// The text area always starts this many pixels from the left, whether or not an icon is
        /// set.
        /// </summary>
        private int IconWidth_ = 54;
        private int RightTrimWidth_;
        private int TotalClipWidth_;
        private System.Drawing.StringFormat StringFormat_ = new System.Drawing.StringFormat();

        private System.Drawing.Color BannerTextColor_ = System.Drawing.Color.White;

        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructor

        public CCCBannerPictureBox()
            : base()
        {
            this.StringFormat_.LineAlignment = StringAlignment.Center;
            this.StringFormat_.Alignment = StringAlignment.Center;
        
            InitializeComponent();

            // UserPaint plus double buffering routes all drawing through OnPaint and avoids
            // flicker while the text is re-measured.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.DoubleBuffered = true;
            this.SizeMode = PictureBoxSizeMode.StretchImage;
            // TotalClipWidth_ must follow any change to RightTrimWidth_. For example, 54 + 20 of
            // trim leaves 226 px of text width on a 300 px banner.
            this.TotalClipWidth_ = this.IconWidth_ + this.RightTrimWidth_;
        }

        #endregion Constructor

        #region Public Properties

        /// <summary>
        /// Gets or sets a <see cref="Icon"/> object to represent the BannerIcon to display in this banner.
        /// </summary>
        /// <value>A <see cref="Icon"/> object that represents the BannerIcon to display in this banner.  The default is null.</value>
        [Description("The icon to display on left side of the banner.")]
        [Category("Banner")]
        public Icon BannerIcon
        {
            get
            {
                return this.BannerIcon_;
            }
            set
            {
                this.BannerIcon_ = value;
                // Setting the icon does not change the text start, which stays at IconWidth_.
                this.TotalClipWidth_ = this.IconWidth_ + this.RightTrimWidth_;
                Invalidate();
            }
        }

        /// <summary>
        ///  Gets or sets the color of the text associated with the banner.
        /// </summary>
        /// <value>One of the System.Drawing.Color that represents the color of the text associated with the banner.  The default is white.</value>
        [Description("The color of the text to display on the banner.")]
        [Category("Banner")]
        public Color BannerTextColor
        {
            get { return this.BannerTextColor_; }
            set 
            { 
                this.BannerTextColor_ = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the text associated with this banner item.
        /// </summary>
        /// <value>The text associated with this control.  The default is an empty string.</value>
        [Description("The text to display on the banner.")]
        [Category("Banner")]
        public string BannerText 
        {
            get { return this.BannerText_; }
            set 
            {
                this.BannerText_ = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the amount of space in pixels that is clipped from the right of the text area.
        /// </summary>
        /// <value>The amount of pixels to clip from the right of the banner.  The default is 0.</value>
        [Description("The width to be trimmed on the right side of the banner to display the banner text."),
        Category("Banner"), DefaultValue(0)]
        public int RightTrimWidth
        {
            get { return this.RightTrimWidth_; }
            set 
            { 
                this.RightTrimWidth_ = value;
                this.TotalClipWidth_ = this.IconWidth_ + this.RightTrimWidth_;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the alignment of the text that will be displayed on the banner item.
        /// </summary>
        /// <value>One of the ContentAlignment values that represents the alignment of the text in this banner.  The default is ContentAlignment.MiddleCenter.</value>
        /// <remarks>Alignment applies within the region between the icon and the space trimmed from the right of the banner.</remarks>
        [Description("The alignment of the text that will be displayed on the banner item."),
        Category("Banner"), DefaultValue(ContentAlignment.MiddleCenter)]
        public ContentAlignment TextAlignment
        { 
            get { return this.TextAlignment_; }
            set
            {
                this.TextAlignment_ = value;
                // Only the three middle values change the horizontal alignment. Any other value
                // keeps the previous one, and vertical alignment always stays centered.
                switch (this.TextAlignment_)
                {
                    case ContentAlignment.MiddleLeft:
                        this.StringFormat_.Alignment = StringAlignment.Near;
                        break;
                    case ContentAlignment.MiddleRight:
                        this.StringFormat_.Alignment = StringAlignment.Far;
                        break;
                    case ContentAlignment.MiddleCenter:
                        this.StringFormat_.Alignment = StringAlignment.Center;
                        break;
                }
                Invalidate();
            }
        }

        #endregion Public Properties


        #region Protected Methods

        protected override void OnPaint(PaintEventArgs pe)
        {
            // The base paint runs first so the stretched image lies beneath the icon and text.
            base.OnPaint(pe);

            Graphics g = pe.Graphics;
            
            // BannerIcon
            if (this.BannerIcon_ != null)
            { 
                // The icon is drawn at its own size from the top-left corner and is not scaled to
                // IconWidth_.
                g.DrawIcon(this.BannerIcon_, ICON_START_POS, 0);
            }

            // BannerText
            if (!string.IsNullOrEmpty(this.BannerText_))
            { //Confirm font size first 
              int iconwidth = this.IconWidth_;
              int posY = this.ClientRectangle.Y;

                // Text is laid out from the icon width across the remaining width, over the full
                // height. It is drawn with the same StringFormat used for measuring, so alignment
                // matches the fit test.
                System.Drawing.Rectangle reSize = new System.Drawing.Rectangle(iconwidth, posY, this.Bounds.Width - this.TotalClipWidth_, this.Height);

            SizeF mySF = new SizeF((float)(this.Width - this.TotalClipWidth_), (float)(this.Height));
            int fontsize;

            // Tries sizes 18 down to 1 and draws with the first size that fits. If none fits, no
            // text is drawn at all. Each trial font is disposed before the next one is created.
            for (fontsize = 18; fontsize > 0; fontsize--) //Set the fontsize to 18 first.
            {
                using (System.Drawing.Font f = new System.Drawing.Font("Arial Unicode MS", fontsize))
                {
                int charactersFitted;
                int linesFilled;
                g.MeasureString(this.BannerText_, f, mySF, this.StringFormat_, out charactersFitted, out linesFilled);
                // A size counts as fitting only when every character was laid out and the text
                // occupies exactly one line, so wrapped text forces a smaller size.
                if (charactersFitted >= this.BannerText_.Length && linesFilled == 1)
                {
                    using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(this.BannerTextColor_))
                    {
                        g.DrawString(BannerText_, f, brush, reSize, this.StringFormat_);
                    }
                    break;
                }
                }
            }
        }
        }

        /// <summary>
        /// Disposes the designer container before the base control releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
