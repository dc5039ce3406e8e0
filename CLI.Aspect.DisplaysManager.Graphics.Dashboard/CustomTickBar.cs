/*
 * Draws numeric value labels for a tick bar instead of tick marks. OnRender maps the
 * Minimum–Maximum range onto the control width, then labels each value in Ticks or each
 * TickFrequency step from Minimum, centring each label 10 units down.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System;



namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    /// <summary>Subclass the Custom Tick bar class</summary>
    public class CustomTickBar : TickBar
    {
        /// <summary>
        /// Draw the tick bar for your template after doing so
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            Size tickBarSize = new Size(ActualWidth, ActualHeight);
            double hWidth;
            


      // When the range divides evenly the extra count is removed, e.g. 0–100 at 25 gives 5 then 4,
      // and the loop's i <= tickCount still labels 0, 25, 50, 75, 100.
      int tickCount = (int)((Maximum - Minimum)/ TickFrequency) + 1;
      if ((Maximum - Minimum)%TickFrequency == 0) tickCount--;


            // Pixels per value unit, so value v sits at hWidth*(v - Minimum).
            hWidth =tickBarSize.Width/(Maximum - Minimum);


            FormattedText text = null;

            if (Ticks != null && Ticks.Count > 0)
            {
                foreach(double d in Ticks)
                {
                    // The cast truncates toward zero, so 2.7 is labelled and placed as 2.
                    int td = (int)d;

                    text = new FormattedText(td.ToString(),
                        System.Globalization.CultureInfo.GetCultureInfo("en-us"),
                        FlowDirection.LeftToRight,
                        new Typeface("Verdana"),
                        8,
                        Fill);

                    dc.DrawText(text, new Point(
                        hWidth*(td - Minimum) - text.Width/2, 10));
                }
                return;
            }

            else
            {

                int i = 0;
                // Rounds to the nearest whole number. Positions and label values use the exact
                // frequency.
                int t = Convert.ToInt16(TickFrequency);



          // The Maximum check stops a partial last step.
          for (i = 0; i <= tickCount && Minimum + TickFrequency*i <= Maximum; i++)
          {

            string sInfo;

                            // Convert.ToInt32 rounds half to even, unlike the truncating cast used
                            // for Ticks.
                            sInfo = Convert.ToString( Convert.ToInt32(Minimum + TickFrequency*i), 10 );

            text = new FormattedText(sInfo,
            System.Globalization.CultureInfo.GetCultureInfo("en-us"),
            FlowDirection.LeftToRight,
            new Typeface("Verdana"),
            8,
            Fill);


            dc.DrawText(text,
              new Point(hWidth*i*TickFrequency - text.Width/2, 10));

          }




            }






        }

    }
}
