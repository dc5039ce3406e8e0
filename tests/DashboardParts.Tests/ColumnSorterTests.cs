/*
 * Checks how the hotkey list's internal column sorter orders ListView items, built and set up
 * through reflection because the type is not public. Sorter makes the comparer and sets its column
 * and, if asked, its direction. Sorted lets a real ListView on the UI thread apply it and reads
 * the item texts back in their new order. Item builds a two-column row with its checked state.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VELVIVEX.DashboardParts.Tests
{
    /// <summary>
    /// The hotkey list's column sorter (internal to CLI.Component.Dashboard.HotKeyManager), as a ListView uses it.
    /// </summary>
    public class ColumnSorterTests
    {
        /// <summary>
        /// A null direction leaves the Direction property at the sorter's own default, which the
        /// tests below show to be the descending order.
        /// </summary>
        private static IComparer Sorter(int column, bool? direction = null)
        {
            // Passing true makes GetType throw at once when the assembly or type cannot be found,
            // so a missing sorter fails the test here rather than later as a null.
            Type type = Type.GetType("VELVIVEX.CLI.Component.Dashboard.HotKeyManager.ColumnSorter, CLI.Component.Dashboard.HotKeyManager", true);
            // The true argument allows the non-public parameterless constructor.
            IComparer sorter = (IComparer)Activator.CreateInstance(type, true);
            type.GetProperty("ColumnNumber").SetValue(sorter, column);
            if (direction.HasValue)
            {
                type.GetProperty("Direction").SetValue(sorter, direction.Value);
            }
            return sorter;
        }

        /// <summary>
        /// Runs on the UI thread through Host.OnUi, whose return value is the array of item texts
        /// in sorted order.
        /// </summary>
        private static string[] Sorted(IComparer sorter, params ListViewItem[] items)
        {
            return Host.OnUi(() =>
            {
                using (ListView list = new ListView())
                {
                    // CheckBoxes is on so the items' Checked state, which the first column
                    // compares, is kept by the list.
                    list.CheckBoxes = true;
                    list.CreateControl();
                    list.Items.AddRange(items);
                    list.ListViewItemSorter = sorter;
                    list.Sort();
                    return list.Items.Cast<ListViewItem>().Select(item => item.Text).ToArray();
                }
            });
        }

        private static ListViewItem Item(string text, bool isChecked, string action)
        {
            // The first string is the item's own text (column 0), the second is its subitem
            // (column 1).
            ListViewItem item = new ListViewItem(new[] { text, action });
            item.Checked = isChecked;
            return item;
        }

        [Fact]
        public void The_first_column_puts_the_active_hotkeys_first_and_last_when_the_direction_is_turned()
        {
            // With the default direction the checked "on" row comes before "off"; with the
            // direction set to false the same pair comes back reversed.
            Assert.Equal(new[] { "on", "off" }, Sorted(Sorter(0), Item("off", false, "a"), Item("on", true, "b")));
            Assert.Equal(new[] { "off", "on" }, Sorted(Sorter(0, false), Item("on", true, "b"), Item("off", false, "a")));
        }

        [Fact]
        public void Another_column_sorts_by_its_text_descending_until_the_direction_is_turned()
        {
            // Column 1 compares the subitem texts: by default "Beta" (item "2") sorts before
            // "Alpha" (item "1"), and a false direction gives ascending order.
            Assert.Equal(new[] { "2", "1" }, Sorted(Sorter(1), Item("1", false, "Alpha"), Item("2", false, "Beta")));
            Assert.Equal(new[] { "1", "2" }, Sorted(Sorter(1, false), Item("2", false, "Beta"), Item("1", false, "Alpha")));
        }

        [Fact]
        public void A_column_an_item_lacks_or_an_object_that_is_no_list_item_counts_as_equal()
        {
            // Column 5 is past both items' two columns, so Compare returns 0 and leaves them in
            // place.
            Assert.Equal(0, Sorter(5).Compare(Item("1", true, "Alpha"), Item("2", false, "Beta")));
            // The first argument is a string, not a ListViewItem, which also gives 0.
            Assert.Equal(0, Sorter(0).Compare("x", Item("2", true, "Beta")));
        }
    }
}
