using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using VELVIVEX.CLI.EXE;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.SingleAspectPage.Tests
{
    /// <summary>
    /// Runs "CLI.EXE SingleAspectPage <page>" in an application domain of its own (a client component keeps
    /// one user interface per domain), then works the page as a user does (the Demo page: chooses the screen saver,
    /// sets the wait time and the password box; the Displays Manager page: picks a desktop area), and presses a
    /// button of the window.
    /// </summary>
    public sealed class PageDriver : MarshalByRefObject
    {
        private const int Timeout = 30000;

        internal static string RunInOwnDomain(string button, int waitTime, bool password)
        {
            return NewInOwnDomain().Run(button, waitTime, password);
        }

        /// <summary>Opens the Displays Manager page, picks the first desktop area that starts with <paramref name="area"/>, presses OK.</summary>
        internal static string RunDisplaysManagerInOwnDomain(string area)
        {
            return NewInOwnDomain().RunDisplaysManager(area);
        }

        private static PageDriver NewInOwnDomain()
        {
            AppDomain domain = AppDomain.CreateDomain("SingleAspectPage", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            return (PageDriver)domain.CreateInstanceAndUnwrap(typeof(PageDriver).Assembly.FullName, typeof(PageDriver).FullName);
        }

        /// <summary>
        /// Null when the window closed after the button; else what went wrong.
        /// </summary>
        public string Run(string button, int waitTime, bool password)
        {
            // The page is ready once it lists the screen savers.
            return Run("Screen Saver", form => form.Controls.Find("cbScreenSaverList", true).OfType<ComboBox>().Any(c => c.Items.Count >= 2), form => new MethodInvoker[]
            {
                delegate { Find<ComboBox>(form, "cbScreenSaverList").SelectedIndex = 1; },
                delegate { Find<VScrollBar>(form, "vScrollBarTime").Value = 100 - waitTime; },
                delegate { Find<CheckBox>(form, "ckbPasswordProtected").Checked = password; }
            }, button);
        }

        public string RunDisplaysManager(string area)
        {
            return Run("ADV: Displays Manager (root)", form => form.Controls.Find("cbDeskArea", true).OfType<ComboBox>().Any(c => c.Items.Count >= 2), form => new MethodInvoker[]
            {
                delegate
                {
                    ComboBox box = Find<ComboBox>(form, "cbDeskArea");
                    box.SelectedItem = box.Items.Cast<string>().First(s => s.StartsWith(area));
                    // as the user's pick raises it
                    typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { EventArgs.Empty });
                }
            }, "OkButton_");
        }

        private string Run(string page, Func<Form, bool> ready, Func<Form, MethodInvoker[]> changes, string button)
        {
            XManifest manifest = XManifest.NewXManifest();
            manifest.ReadManifest();
            XComponent xc = manifest.Components.Find("SingleAspectPage") as XComponent;
            Shell shell = new Client();
            Call(shell, "Initialize", "SingleAspectPage", xc, new ArrayList { page });
            Thread ui = new Thread(() => Call(shell, "Run", new[] { page }, "SingleAspectPage")) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();

            Form form = null;
            for (int i = 0; i < Timeout / 100 && (form == null || !form.IsHandleCreated || !ready(form)); i++)
            {
                Thread.Sleep(100);
                form = Application.OpenForms.Cast<Form>().FirstOrDefault();
            }
            if (form == null)
            {
                return "no window";
            }
            // One change at a time, as a user makes them: each is put to the Runtime, whose notice of it comes
            // back to the page before the next.
            foreach (MethodInvoker change in changes(form))
            {
                if (!OnPage(form, change))
                {
                    return "the page did not answer";
                }
                Thread.Sleep(1000);
            }
            // As a user sees it: the window offers Cancel once the Runtime reports the changes as not applied.
            bool pending = false;
            for (int i = 0; i < Timeout / 100 && !pending; i++)
            {
                Thread.Sleep(100);
                OnPage(form, delegate { pending = Find<Button>(form, "CancelButton_").Enabled; });
            }
            if (!pending)
            {
                return "the changes did not reach the Runtime";
            }
            OnPage(form, delegate { Find<Button>(form, button).PerformClick(); });
            return ui.Join(Timeout) ? null : "the window did not close";
        }

        private static bool OnPage(Form form, MethodInvoker work)
        {
            return form.BeginInvoke(work).AsyncWaitHandle.WaitOne(Timeout);
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            return form.Controls.Find(name, true).OfType<T>().First();
        }

        private static object Call(Shell shell, string method, params object[] arguments)
        {
            return typeof(Shell).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(shell, arguments);
        }
    }
}
