using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    /// <summary>
    /// The bezel calibration's control pad, centred on the display being calibrated: arrows that move the display's
    /// pattern (up, down, left, right), previous / next display or finish, cancel and help. Only the buttons in Buttons
    /// show; a click tells ButtonClicked which button it was and where it is.
    /// </summary>
    public class BezelWidget : UserControl
    {
        private readonly Dictionary<BezelWidgetButtonType, BezelWidgetButton> Buttons_ = new Dictionary<BezelWidgetButtonType, BezelWidgetButton>();
        private readonly ToolTip ToolTip_ = new ToolTip();
        private BezelWidgetButtonType Visible_ = BezelWidgetButtonType.None;

        public event EventHandler<WidgetButtonArgs> ButtonClicked;

        public BezelWidget(Size displaySize)
        {
            int unit = Math.Max(24, Math.Min(displaySize.Width, displaySize.Height) / 20);
            Size = new Size(unit * 3, unit * 4);
            BackColor = Color.FromArgb(48, 59, 149);
            // the arrows around the middle (their rotation turns the drawn arrow), help in the middle, cancel top right,
            // previous and next (finish on the last display) beneath
            Add(BezelWidgetButtonType.Up, new Rectangle(unit, 0, unit, unit), 0, string.Empty);
            Add(BezelWidgetButtonType.Right, new Rectangle(unit * 2, unit, unit, unit), 90, string.Empty);
            Add(BezelWidgetButtonType.Down, new Rectangle(unit, unit * 2, unit, unit), 180, string.Empty);
            Add(BezelWidgetButtonType.Left, new Rectangle(0, unit, unit, unit), 270, string.Empty);
            Add(BezelWidgetButtonType.Help, new Rectangle(unit, unit, unit, unit), -1, "?");
            Add(BezelWidgetButtonType.Cancel, new Rectangle(unit * 2, 0, unit, unit), -1, "X");
            Add(BezelWidgetButtonType.Prev, new Rectangle(0, unit * 3, unit * 3 / 2, unit), -1, "<");
            Add(BezelWidgetButtonType.Next, new Rectangle(unit * 3 / 2, unit * 3, unit * 3 / 2, unit), -1, ">");
            Add(BezelWidgetButtonType.Finish, new Rectangle(unit * 3 / 2, unit * 3, unit * 3 / 2, unit), -1, "OK");
            Buttons = BezelWidgetButtonType.None;
        }

        private void Add(BezelWidgetButtonType type, Rectangle bounds, int rotation, string text)
        {
            var button = new BezelWidgetButton { Bounds = bounds, Text = text, Tag = type, PathColor = Color.White, ForeColor = Color.White, FlatStyle = FlatStyle.Flat };
            if (rotation >= 0)
            {
                button.Rotation = rotation;
            }
            button.Click += (sender, e) =>
            {
                if (null != ButtonClicked)
                {
                    ButtonClicked(this, new WidgetButtonArgs(type, button.Location));
                }
            };
            Buttons_[type] = button;
            Controls.Add(button);
        }

        /// <summary>The buttons shown.</summary>
        public BezelWidgetButtonType Buttons
        {
            get { return Visible_; }
            set
            {
                Visible_ = value;
                foreach (KeyValuePair<BezelWidgetButtonType, BezelWidgetButton> button in Buttons_)
                {
                    button.Value.Visible = (value & button.Key) != 0;
                }
            }
        }

        /// <summary>The middle of the next (else the finish) button on the screen, where the cursor goes.</summary>
        public Point LocationNext
        {
            get
            {
                BezelWidgetButton next = Buttons_[(Visible_ & BezelWidgetButtonType.Next) != 0 ? BezelWidgetButtonType.Next : BezelWidgetButtonType.Finish];
                return next.PointToScreen(new Point(next.Width / 2, next.Height / 2));
            }
        }

        public void SetToolTip(BezelWidgetButtonType button, string text)
        {
            ToolTip_.SetToolTip(Buttons_[button], text);
        }

        /// <summary>Focus on the next (else the finish) button.</summary>
        public void SetFocus()
        {
            Buttons_[(Visible_ & BezelWidgetButtonType.Next) != 0 ? BezelWidgetButtonType.Next : BezelWidgetButtonType.Finish].Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ToolTip_.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
