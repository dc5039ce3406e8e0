/*
 * Picks WPF data templates for bezel calibration patterns and defines two event-argument classes
 * that report display cell changes. The selector maps a pattern's style and direction to a
 * resource key, looked up from the container element. Both argument classes are read-only after
 * construction, so their getters return exactly what the constructor received.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace VELVIVEX.CLI.Foundation.Client.BezelUI
{
    public class PatternTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(Object item, DependencyObject container)
        {
            // This empty template is returned when the container is not a FrameworkElement, the
            // item is not a BezelCalibrationPattern, no case matches, or FindResource throws.
            DataTemplate dataTemplate = new DataTemplate();
            try
            {
                FrameworkElement rPatternItemsControl = container as FrameworkElement;
                if ((null != rPatternItemsControl) && (null != item) && (item is BezelCalibrationPattern))
                {
                    BezelCalibrationPattern bezelCalibrationPattern = item as BezelCalibrationPattern;
                    if (BezelCalibrationPatternStyle.Triangle == bezelCalibrationPattern.PatternStyle)
                    {
                        switch (bezelCalibrationPattern.PatternDirection)
                        {
                            case Direction.Above:
                            case Direction.Below:
                                // Above and Below patterns share the horizontal triangle template,
                                // and Left and Right share the vertical one.
                                dataTemplate = rPatternItemsControl.FindResource("BezelTriangleHorizontalPatternTemplate") as DataTemplate;
                                break;
                            case Direction.Left:
                            case Direction.Right:
                                dataTemplate = rPatternItemsControl.FindResource("BezelTriangleVerticalPatternTemplate") as DataTemplate;
                                break;
                        }
                    }
                    else if (BezelCalibrationPatternStyle.Overlap == bezelCalibrationPattern.PatternStyle)
                    {
                        // Overlap patterns use one template whatever their direction.
                        dataTemplate = rPatternItemsControl.FindResource("BezelOverlapPatternTemplate") as DataTemplate;
                    }
                }
            }
            catch (Exception rException)
            {
                // FindResource throws when no resource with the key is found. Because the
                // exception is only printed, the selector still returns a template, here the
                // initial empty one.
                Console.WriteLine(rException.Message);
            }
            // A found resource that is not a DataTemplate becomes null through the as cast, so
            // null can be returned.
            return dataTemplate;
        }
    }
    /// <summary>
    /// Both cells default to Cell.Empty, but the constructor overwrites both from its arguments.
    /// </summary>
    public class CurrentDisplayChangedArgs : EventArgs
    {
        public Cell NewDisplayCell
        {
            get { return NewDisplayCell_; }
        }
        public Cell OldDisplayCell
        {
            get { return OldDisplayCell_; }
        }
        private Cell NewDisplayCell_
            = Cell.Empty;
        private Cell OldDisplayCell_
            = Cell.Empty;
        public CurrentDisplayChangedArgs(Cell oldDisplayCell, Cell newDisplayCell)
            : base()
        {
            OldDisplayCell_ = oldDisplayCell;
            NewDisplayCell_ = newDisplayCell;
        }
    }
    /// <summary>
    /// Carries the changed cell with its offset and OffSurface flag, all set once by the
    /// constructor.
    /// </summary>
    public class DisplayConfigChangedArgs : EventArgs
    {
        public Cell DisplayCell
        {
            get { return DisplayCell_; }
        }
        public Size Offset
        {
            get { return Offset_; }
        }
        private Cell DisplayCell_
            = Cell.Empty;
        private Size Offset_
            = Size.Empty;
        private Boolean OffSurface_ = false;
        public Boolean OffSurface
        {
            get { return OffSurface_; }
        }
        public DisplayConfigChangedArgs(Cell displayCell, Size offset, Boolean offSurface)
            : base()
        {
            DisplayCell_ = displayCell;
            Offset_ = offset;
            OffSurface_ = offSurface;
        }
    }
}
