/*
 * List sub-item that paints itself for DetailListView: a row of images, then text trimmed to the
 * column. DoDraw starts at the x it is given and returns the x after the content, and the caller
 * turns that into the column's AutoWidth. Each image pairs a normal picture with an optional
 * disabled one, chosen by the Enabled flag, which the caller copies from the owning row before
 * drawing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using VELVIVEX.CLI.Foundation.Client.Controls;

namespace VELVIVEX.CLI.Foundation.Client.Controls
{
    [DefaultProperty("Text")]
    [ToolboxItem(false)]
    [DesignTimeVisible(false)]
    [Serializable]
    public class EXListViewSubItem : ListViewItem.ListViewSubItem
    {
        #region Fields
        protected bool bEnabled = true;

        /// <summary>
        /// Images drawn left to right before the text; the Images setter never replaces the list
        /// with null.
        /// </summary>
        List<EnableOrDisableImage> _images = new List<EnableOrDisableImage>();

        #endregion

        #region Constructor

        public EXListViewSubItem() : base()
        {

        }

        public EXListViewSubItem(string text)
            : base()
        {

            this.Text = text;
        }

        /// <summary>
        /// Builds a stand-alone sub-item for column 0 from the row's text, enabled state and the
        /// image its ImageIndex selects. A row that uses ImageKey, or has no ImageList, gets no
        /// image.
        /// </summary>
        public EXListViewSubItem(EXListViewItem ownerItem) : base()
        {
            if (ownerItem != null)
            {
                this.Text = ownerItem.Text;
                this.Enabled = ownerItem.Enabled;

                Image image = null;
                if (ownerItem.ImageList != null && ownerItem.ImageIndex != -1)
                {
                    image = ownerItem.ImageList.Images[ownerItem.ImageIndex];
                }



                if (image != null)
                {
                    EnableOrDisableImage eoImage = new EnableOrDisableImage();
                    eoImage.enableImage = image;
                    _images.Add(eoImage);
                }
            }
        }

        public EXListViewSubItem(List<EnableOrDisableImage> images)
            : base()
        {
            // The caller's list is kept as given, not copied, so later changes to it show up in
            // drawing.
            _images = images;
        }

        public EXListViewSubItem(string text, List<EnableOrDisableImage> images)
            : base()
        {
            this.Text = text;
            _images = images;
        }
        #endregion

        #region Method
        /// <summary>
        /// Draws the cell content and returns the x just past it. Each non-null image is vertically
        /// centred and advances x by its width plus GapBetweenControls. A disabled sub-item uses
        /// disableImage when set, and otherwise a grayed copy drawn by ControlPaint. The text is
        /// then measured and shortened with "..." if it would overrun the header. x still advances
        /// by the full untrimmed width, so the caller's AutoWidth records the space the whole text
        /// needs.
        /// </summary>
        public int DoDraw(DrawListViewSubItemEventArgs e, int x, EXColumnHeader ch)
        {
            if (this.Images != null && this.Images.Count > 0)
            {
                for (int i = 0; i < this.Images.Count; i++)
                {
                    EnableOrDisableImage imageHavechange = this.Images[i];

                    if (imageHavechange != null && imageHavechange.enableImage != null)
                    {
                        int adjImageTop = e.Bounds.Y + (e.Bounds.Height / 2) - (imageHavechange.enableImage.Height / 2);

                        if (this.Enabled)
                        {
                            e.Graphics.DrawImage(imageHavechange.enableImage,
                                                    x,
                                                    adjImageTop,
                                                    imageHavechange.enableImage.Width,
                                                    imageHavechange.enableImage.Height);

                            x += imageHavechange.enableImage.Width + DetailListView.GapBetweenControls;
                        }
                        else
                        {
                            if (imageHavechange.disableImage == null)
                            {
                                //try to create default one
                                ControlPaint.DrawImageDisabled(e.Graphics, imageHavechange.enableImage, x, adjImageTop, this.BackColor);
                                x += imageHavechange.enableImage.Width + DetailListView.GapBetweenControls;
                            }
                            else
                            {
                                e.Graphics.DrawImage(imageHavechange.disableImage,
                                                        x,
                                                        adjImageTop,
                                                        imageHavechange.disableImage.Width,
                                                        imageHavechange.disableImage.Height);
                                x += imageHavechange.disableImage.Width + DetailListView.GapBetweenControls;
                            }
                        }
                    }
                }
            }

            if (!string.IsNullOrEmpty(this.Text))
            {
                // Vertical offset that centres one line of the font in the cell; for example, Y
                // 40, height 20 and font height 14 give 43.
                int adjCenterRect = (e.Bounds.Y + (e.Bounds.Height / 2)) - e.SubItem.Font.Height / 2;

                SizeF size = e.Graphics.MeasureString(e.SubItem.Text, e.SubItem.Font);
                String tmpDrawString = e.SubItem.Text;
                Brush drawStringColor = new SolidBrush(e.SubItem.ForeColor);

                int dotLength = (int)e.Graphics.MeasureString("...", e.SubItem.Font).Width;
                // A header too narrow even for "..." gets images only and no text.
                if (dotLength > e.Header.Width)
                {
                    return x;
                }

                // The 6-pixel allowance lets text overrun the header edge slightly before trimming
                // starts.
                if (x - e.Bounds.X + size.Width - 6 > e.Header.Width)
                {

                    e.Graphics.Clip = new Region(e.Bounds);
                    // Drops one trailing character at a time. For example, "Report" is tried as
                    // "Report...", then "Repor...", and so on until one fits. If none fits, the
                    // full text is drawn, clipped to the cell bounds set above.
                    for (int i = tmpDrawString.Length; i != 0; i--)
                    {
                        String tmpTempDrawString = tmpDrawString.Substring(0, i) + "...";

                        SizeF tmpSize = e.Graphics.MeasureString(tmpTempDrawString, e.SubItem.Font);

                        if (x - e.Bounds.X + tmpSize.Width - 6 < e.Header.Width)
                        {
                            tmpDrawString = tmpTempDrawString;
                            break;
                        }
                    }
                }

                if (bEnabled)
                {
                    // Highlight text is used only while the list has focus, to match the
                    // ButtonFace fill DetailListView paints for an unfocused selection.
                    if (e.Item.Selected && e.Item.ListView != null && e.Item.ListView.Focused)
                    {
                        drawStringColor = SystemBrushes.HighlightText;
                    }
                    else
                    {
                        drawStringColor = new SolidBrush(e.SubItem.ForeColor);
                    }
                }
                else
                {
                    // A disabled sub-item is always drawn in GrayText, even when it is selected.
                    drawStringColor = SystemBrushes.GrayText;
                }

                e.Graphics.DrawString(tmpDrawString,
                                  e.SubItem.Font,
                                  drawStringColor,
                                  x,
                                  adjCenterRect);

                x += (int)size.Width;


            }

            return x;
        }
        #endregion

        #region Property
        public bool Enabled
        {
            get
            {
                return bEnabled;
            }
            set
            {
                bEnabled = value;
            }
        }

        public List<EnableOrDisableImage> Images
        {
            get
            {
                return _images;
            }
            set
            {
                // A null assignment is ignored, so DoDraw can always iterate the list.
                if (value != null)
                {
                    _images = value;
                }
            }
        }
        #endregion

    }
}
