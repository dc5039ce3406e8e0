/*
 * Builds the grid-picking dialog through reflection with one 2-by-1 grid, a zero-degree angle and
 * a StringHolder1, runs its painting on a Graphics over an offscreen bitmap the dialog's size, and
 * then checks that the same Graphics still draws by filling one pixel black and reading it back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using Xunit;

namespace VELVIVEX.DisplaysManager2.Tests
{
    /// <summary>The grid dialog of the Displays Manager 2 canvas's "Create Display Group" as the window paints it.</summary>
    public class PickGridDialogTests
    {
        [Fact]
        public void Painting_the_grid_dialog_leaves_the_windows_paint_surface_usable()
        {
            Type type = Assembly.Load("CLI.Aspect.DisplaysManager2.Graphics.Dashboard").GetType("VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard.PickGridDialog", true);
            object[] args = { new List<XY> { new XY { X = 2, Y = 1 } }, Angle.DEGREES_0, new StringHolder1() };
            // The NonPublic flag lets CreateInstance match a constructor that is not public, and
            // the args array has to fit that constructor's parameters in order.
            using (Form dialog = (Form)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.NonPublic, null, args, null))
            using (Bitmap bitmap = new Bitmap(dialog.Width, dialog.Height))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                // OnPaint is protected, so it is fetched from Control and invoked by reflection;
                // the call dispatches virtually, so the dialog's own override is the one that
                // runs.
                typeof(Control).GetMethod("OnPaint", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(dialog, new object[] { new PaintEventArgs(graphics, dialog.ClientRectangle) });
                // (the window paints on with the same surface after the dialog's own painting)
                graphics.FillRectangle(Brushes.Black, 0, 0, 1, 1);
                // Colours are compared through ToArgb because Color equality also compares names,
                // and the named Black would not equal the unnamed colour GetPixel returns.
                Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(0, 0).ToArgb());
            }
        }
    }
}
