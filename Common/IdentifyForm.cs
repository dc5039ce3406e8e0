/*
 * Shows a borderless, topmost form without a taskbar entry, whose white background is keyed out by
 * TransparencyKey so that only the painted text is visible. The caller sets ShownText and
 * ShownTextColor. On each Paint the text is drawn only if it parses as an int, centred in the
 * form's bounds as a filled glyph path with a black outline. GetStringPath builds that path,
 * scaling the font's point size with the DPI read from the Graphics.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using VELVIVEX.ResourceManagement.Foundation.Private;


namespace VELVIVEX.Common
{
    public class IdentifyForm : Form
    {
        private System.ComponentModel.IContainer components;

        private Color m_shownTextColor = Color.LightSkyBlue;

        private string m_shownText = string.Empty;

        private readonly int pointsPerInch = 72;

        public IdentifyForm()
        {
            this.InitializeComponent();
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
        }

        public System.Drawing.Color ShownTextColor
        {
            get
            {
                return this.m_shownTextColor;
            }
            set
            {
                this.m_shownTextColor = value;
            }
        }

        public string ShownText
        {
            get
            {
                return this.m_shownText;
            }
            set
            {
                this.m_shownText = value;
            }
        }

        private void IdentifyForm_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            int value = 0;

            // Only integer text is drawn: "2" or "-1" is painted, while "", "A" or "1.5" leaves
            // the form blank; the setters do not invalidate, so a change shows on the next
            // repaint.
            if (int.TryParse(this.m_shownText, out value))
            {
                Font font = new Font("Arial", 400, FontStyle.Bold,  GraphicsUnit.Point, ((byte)(1)), false);
                //The size of the form in pixels.
                int left = 0;
                int top = 0;
                int screenWidth = Convert.ToInt32(Bounds.Width);
                int screenHeight = Convert.ToInt32(Bounds.Height);

                SizeF textSize = g.MeasureString(this.m_shownText, font, screenWidth, StringFormat.GenericTypographic);

                // Centres the measured text: on a 1920×1080 form with text measuring 300×600, the
                // origin is ((1920 − 300) / 2, (1080 − 600) / 2) = (810, 240).
                float positionX = (left + ( screenWidth - textSize.Width ) / 2.0f);
                
                float positionY = (top + (screenHeight - textSize.Height) / 2.0f);

                RectangleF rectShowText = new RectangleF(positionX, positionY, textSize.Width, textSize.Height + 30);

                StringFormat format = StringFormat.GenericTypographic;

                //Use graphics to get the Dpi value
                float dpi = g.DpiY;

                using (GraphicsPath path = this.GetStringPath(this.m_shownText, dpi, rectShowText, font, format))
                {
                    if (path != null)
                    {
                        //FillPath method is used to fill
                        using (Brush brush = new SolidBrush(this.m_shownTextColor))
                        {
                            // The fill colour should not be exactly White, or TransparencyKey
                            // would key out the filled glyphs and leave only the outline.
                            g.FillPath(brush, path);
                        }


                        //DrawPath method is used to draw the outline with a pen width of 2f
                        g.DrawPath(new Pen(Color.Black, 2f), path);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for null or empty text or a null font; otherwise emSize is dpi × points /
        /// 72, so the 400-point font at 96 DPI gives 96 × 400 / 72 ≈ 533.3.
        /// </summary>
        private GraphicsPath GetStringPath(string s, float dpi, RectangleF rectShowText, Font font, StringFormat format)
        {
            if (string.IsNullOrEmpty(s) || font == null)
            {
                return null;
            }

            //Create a GraphicsPath instance, to draw
            GraphicsPath path = new GraphicsPath();

            //Get the unit size of the font
            //Convert the point to the unit inch, that is 1 / 72 (inch).
            //1inch = 2.54cm


            float emSize = (dpi * font.SizeInPoints) / this.pointsPerInch;

            //Add s to the GraphicsPath, display it in the rectangular area rectShowText, and align it with format
            path.AddString(s, font.FontFamily, (int)font.Style, emSize, rectShowText, format);

            return path;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IdentifyForm));
            this.SuspendLayout();
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "IdentifyForm";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.White;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.IdentifyForm_Paint);
            this.ResumeLayout(false);

        }
    }
}
