/*
 * A TickBar that draws numeric labels instead of tick marks, 10 units below the top, in 8-point
 * Verdana with the bar's Fill brush. Labels come from Ticks when any are set; otherwise they come
 * from Minimum stepped by TickFrequency.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Globalization;
using System.Windows.Controls.Primitives;

namespace VELVIVEX.CLI.Foundation.Client.Controls
{
    public class CustomTickBar : TickBar
    {
        protected override void OnRender(DrawingContext dc)
        {
            Size size = new Size(ActualWidth, ActualHeight);
            double x;
            // Example: Minimum 0, Maximum 10, frequency 2 gives 10/2+1 = 6, and because 10 % 2 ==
            // 0 the count becomes 5.
            int nTickCount = (int)((Maximum - Minimum) / TickFrequency) + 1;
            if ((Maximum - Minimum) % TickFrequency == 0)
            {
                nTickCount--;
            }

            FormattedText text = null;

            // x is pixels per unit; for example, a width of 200 and a range of 10 give 20.
            x = size.Width / ((Maximum - Minimum));

            // Does not require multi language support and hence there is no loc here.
            if (null != Ticks && Ticks.Count > 0)
            {
                foreach (double tick in Ticks)
                {
                    int val = (int)tick;
                    text = new FormattedText(val.ToString(), CultureInfo.GetCultureInfo("en-us"), FlowDirection.LeftToRight, new Typeface("Verdana"), 8, this.Fill);
                    // Each tick is truncated to an int, placed relative to Minimum, and centred on
                    // that position.
                    dc.DrawText(text, new Point(x * (val - Minimum) - text.Width / 2, 10));
                }
            }
            else
            {
                int i = 0;
                // The position uses the frequency converted to a whole number, while the label
                // text uses the exact frequency.
                int skipSize = System.Convert.ToInt16(TickFrequency);

                // With Minimum 0, Maximum 10 and frequency 2, i runs from 0 to 5 and draws 0 to
                // 10; the label for i=2 is centred at 20·2·2 = 80 px.
                for (i = 0; i <= nTickCount && Minimum + TickFrequency * i <= Maximum; i++)
                {
                    text = new FormattedText(System.Convert.ToInt32(Minimum + TickFrequency * i).ToString(), CultureInfo.GetCultureInfo("en-us"), FlowDirection.LeftToRight, new Typeface("Verdana"), 8, this.Fill);
                    dc.DrawText(text, new Point((x * i*skipSize) -text.Width / 2, 10));                    
                }
            }
        }
    }
}
