using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VELVIVEX.Common
{
    public class IdentifyForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Color m_shownTextColor = Color.LightSkyBlue;
        private string m_shownText = string.Empty;
        readonly int pointsPerInch = 72;

        public IdentifyForm()
        {
            InitializeComponent();
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
        }

        public Color ShownTextColor
        {
            get
            {
                return m_shownTextColor;
            }
            set
            {
                m_shownTextColor = value;
            }
        }

        public string ShownText
        {
            get
            {
                return m_shownText;
            }
            set
            {
                m_shownText = value;
            }
        }

        private void IdentifyForm_Paint(object sender, PaintEventArgs e)
        {
            Graphics graph = e.Graphics;
            int displayNumber = 0;
            if (Int32.TryParse(m_shownText, out displayNumber))
            {
                Font fnt = new Font("Arial", 400, FontStyle.Bold, GraphicsUnit.Point, ((byte)(1)), false);

                //draw text in the center

                int rectPosX = 0;
                int rectPosY = 0;
                int rectSizeX = this.Bounds.Width;
                int rectSizeY = this.Bounds.Height;

                SizeF currentEmSize = graph.MeasureString(m_shownText, fnt, rectSizeX, StringFormat.GenericTypographic);
                float shownTextXPos = rectPosX + ((rectSizeX - currentEmSize.Width) / 2);
                float shownTextYPos = rectPosY + ((rectSizeY - currentEmSize.Height) / 2);
                RectangleF rectShowText = new RectangleF(shownTextXPos, shownTextYPos, currentEmSize.Width, currentEmSize.Height + 30); //30 extra to remove icon
                StringFormat format = StringFormat.GenericTypographic;
                //the goal is to create font's  Path in order to draw with any color and outline
                //the path will be created at real point`s size, that depends on monitor DPI.
                float dpi = graph.DpiY;
                using (System.Drawing.Drawing2D.GraphicsPath pathOrigFont = GetStringPath(m_shownText, dpi, rectShowText, fnt, format))
                {
                    if (pathOrigFont != null)
                    {
                        using (Brush br = new SolidBrush(m_shownTextColor))
                        {
                            graph.FillPath(br, pathOrigFont);
                        }
                        graph.DrawPath(new Pen(Color.Black, 2), pathOrigFont);
                    }
                }
            }
        }

        private System.Drawing.Drawing2D.GraphicsPath GetStringPath(string s, float dpi, RectangleF rectShowText, Font font, StringFormat format)
        {
            if (string.IsNullOrEmpty(s) || font == null)
            {
                return null;
            }
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            float emSize = (dpi * font.SizeInPoints / (float)pointsPerInch);
            path.AddString(s, font.FontFamily, (int)font.Style, emSize, rectShowText, format);
            return path;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
