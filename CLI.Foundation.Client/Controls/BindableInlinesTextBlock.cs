/*
 * A TextBlock whose inline content can be set through a bindable List of Inline. When the property
 * value changes, the callback replaces the block's Inlines with the new list's items.
 */
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;

namespace VELVIVEX.CLI.Foundation.Client.Controls
{
    public class BindableInlinesTextBlock : TextBlock
    {
        public static readonly DependencyProperty InlineCollectionProperty =
            DependencyProperty.Register("InlineCollection", typeof(List<Inline>), typeof(BindableInlinesTextBlock), new UIPropertyMetadata(
                    new PropertyChangedCallback((sender, args) =>
                    {
                        BindableInlinesTextBlock tb = sender as BindableInlinesTextBlock;
                        if (tb != null)
                        {
                            // Clearing first means a null or non-list value leaves the block
                            // empty. Changes inside the same list instance do not fire this
                            // callback; only assigning a different value does.
                            tb.Inlines.Clear();
                            List<Inline> tempList = args.NewValue as List<Inline>;
                            if (tempList != null)
                            {
                                tb.Inlines.AddRange(tempList);
                            }
                        }
                    })));
        public List<Inline> InlineCollection { get { return (List<Inline>)GetValue(InlineCollectionProperty); } set { SetValue(InlineCollectionProperty, value); } }
    }
}
