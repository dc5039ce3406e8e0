/*
 * A WPF Button subclass that stores a button kind, which defaults to Next, and a path color. Both
 * are plain properties with no change notification.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace VELVIVEX.CLI.Foundation.Client.BezelUI
{
    public enum WPFDisplayButtonType
    {
        Close,
        Help,
        Next,
        Prev,
        Finish
    };

    public class WPFDisplayButton : Button
    {
        /* Area informing the type of button (enum) currently selected */
        private WPFDisplayButtonType DisplayButtonType_ = WPFDisplayButtonType.Next;

        /* Path color */
        private Color PathColor_;
        /// <summary>
        /// Until it is set, the color is default(Color), with all four channels zero.
        /// </summary>
        public Color PathColor
        {
            get { return PathColor_; }
            set { PathColor_ = value; }
        }

        public WPFDisplayButtonType DisplayButtonType
        {
            set { DisplayButtonType_ = value; }
            get { return DisplayButtonType_; }
        }

    }
}
