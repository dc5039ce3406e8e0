/*
 * Plain value type grouping a title, a WPF FrameworkElement, an integer priority and a visibility
 * flag; the constructor copies each argument straight into its public field.
 */
using System.Windows;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    public struct AnchorSectionItem
    {
        public string Title;
        public FrameworkElement AnchorElement;
        public int Priority;
        public bool IsVisible;

        public AnchorSectionItem(string title, FrameworkElement anchorElement, int priority, bool isVisible)
        {
            this.Title = title;
            this.AnchorElement = anchorElement;
            this.Priority = priority;
            this.IsVisible = isVisible;
        }
    }
}
