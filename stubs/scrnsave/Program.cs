// Stand-in for scrnsave.scr, the blank screen saver of the Windows system folder, which Linux does not have.
// The Demo aspect lists the *.scr programs (on Mono those of the program's folder) and starts the chosen one
// with the Windows screen saver arguments: "/s" runs it, a black full-screen window that closes on a key or a
// click; "/p <window>" (preview inside another program's window) and "/c" (settings; it has none) end at once.
namespace scrnsave
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            if (args.Length == 0 || !args[0].StartsWith("/s", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            Form blank = new Form { BackColor = Color.Black, FormBorderStyle = FormBorderStyle.None, WindowState = FormWindowState.Maximized, TopMost = true, KeyPreview = true };
            blank.KeyDown += delegate { blank.Close(); };
            blank.MouseDown += delegate { blank.Close(); };
            Application.Run(blank);
        }
    }
}
