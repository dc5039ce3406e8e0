using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using VELVIVEX.CLI.EXE;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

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

        internal static string ShowSecondDesktopInOwnDomain()
        {
            return NewInOwnDomain().ShowSecondDesktop();
        }

        /// <summary>Opens the page and scrolls to each of the controls as a user does; those that still lie outside the window's page area.</summary>
        internal static string[] OutOfReachInOwnDomain(string page, params string[] controls)
        {
            return NewInOwnDomain().OutOfReach(page, controls);
        }

        /// <summary>
        /// Opens the Very Large Desktop page, chooses the grid (and no other participant), ticks the switch and answers
        /// Yes in the warning; null once the page shows the switch off again (the card refused), else what went wrong.
        /// </summary>
        internal static string RefusedVeryLargeDesktopInOwnDomain(string arrangement)
        {
            return NewInOwnDomain().RefusedVeryLargeDesktop(arrangement);
        }

        /// <summary>Opens the page and closes its window (the close box); null once it has closed, else what went wrong.</summary>
        internal static string OpenAndCloseInOwnDomain(string page, string control)
        {
            return NewInOwnDomain().OpenAndClose(page, control);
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

        /// <summary>
        /// Opens the Displays Manager page over a desktop per adapter; the user turns the second desktop off from its
        /// tile's menu, extends the desktop onto its display again from the map's spare displays, and clicks that
        /// display on the map (which shows the second desktop's page). Tells the desktop area the page then shows
        /// (null: no page shows).
        /// </summary>
        public string ShowSecondDesktop()
        {
            Thread ui;
            Form form = Open("ADV: Displays Manager (root)", f => f.Controls.Find("cbDeskArea", true).OfType<ComboBox>().Any(c => c.Items.Count >= 2), out ui);
            ICaste graphics = (Services.ConnectToObject("Runtime") as IComponent).GetSCaste("Graphics").ICaste;
            OnPage(form, delegate
            {
                Control tiles = All(form).First(c => c.GetType().Name == "DeskArrCtrl" && c.Visible);
                tiles.Controls.Cast<Control>().Single(c => (int)c.GetType().GetProperty("id", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(c, null) == 1).ContextMenu.MenuItems[0].PerformClick();
            });
            Control spares = form.Controls.Find("pnlAddDisp", true).Single();
            int count = 0;
            for (int i = 0; i < Timeout / 100 && (graphics.GetSAdapter(1).Active || count < 2); i++)
            {
                Thread.Sleep(100);
                OnPage(form, delegate { count = spares.Controls.Count; });
            }
            OnPage(form, delegate
            {
                // the CRT, first of the spare displays, right-clicked: extended
                Control crt = spares.Controls[0];
                MouseDown(crt, MouseButtons.Right);
                crt.ContextMenu.MenuItems[0].PerformClick();
            });
            for (int i = 0; i < Timeout / 100 && !graphics.GetSAdapter(1).Active; i++)
            {
                Thread.Sleep(100);
            }
            // the adapter's notice reaches the page
            Thread.Sleep(3000);
            OnPage(form, delegate { MouseDown(form.Controls.Find("pbDisp2", true).Single().Controls.Cast<Control>().Single(), MouseButtons.Left); });
            string area = null;
            OnPage(form, delegate { area = form.Controls.Find("cbDeskArea", true).OfType<ComboBox>().Where(c => c.Visible).Select(c => c.Text).FirstOrDefault(); });
            OnPage(form, delegate { Find<Button>(form, "CancelButton_").PerformClick(); });
            ui.Join(Timeout);
            return area;
        }

        public string[] OutOfReach(string page, string[] controls)
        {
            Thread ui;
            Form form = Open(page, f => f.Controls.Find(controls[0], true).Any(c => c.Visible), out ui);
            List<string> outside = new List<string>();
            OnPage(form, delegate
            {
                Control area = form.Controls.Find("AspectPagePanel_", true).Single();
                foreach (string name in controls)
                {
                    Control control = form.Controls.Find(name, true).First(c => c.Visible);
                    // the scroll bars of the page (and of what holds the control on it) moved until the control's top
                    // is at their top, or as far as they go
                    for (Control holder = control.Parent; holder != area; holder = holder.Parent)
                    {
                        ScrollableControl scrollable = holder as ScrollableControl;
                        if (null != scrollable)
                        {
                            scrollable.AutoScrollPosition = new System.Drawing.Point(-scrollable.AutoScrollPosition.X, -scrollable.AutoScrollPosition.Y + Within(control, scrollable).Y);
                        }
                    }
                    if (!new System.Drawing.Rectangle(System.Drawing.Point.Empty, area.ClientSize).Contains(Within(control, area)))
                    {
                        outside.Add(name);
                    }
                }
            });
            OnPage(form, delegate { form.Close(); });
            ui.Join(Timeout);
            return outside.ToArray();
        }

        /// <summary>Where the control lies in the holder's client area.</summary>
        private static System.Drawing.Rectangle Within(Control control, Control holder)
        {
            System.Drawing.Rectangle bounds = control.Bounds;
            for (Control parent = control.Parent; parent != holder; parent = parent.Parent)
            {
                bounds.Offset(parent.Location);
            }
            return bounds;
        }

        public string RefusedVeryLargeDesktop(string arrangement)
        {
            Thread ui;
            Form form = Open("ADV: VeryLargeDesktop (root)", f => f.Controls.Find("cbArrangements", true).OfType<ComboBox>().Any(c => c.Items.Count >= 1), out ui);
            if (form == null)
            {
                return "no window";
            }
            CheckBox feature = Find<CheckBox>(form, "checkBoxVeryLargeDesktopFeature");
            OnPage(form, delegate
            {
                ComboBox box = Find<ComboBox>(form, "cbArrangements");
                box.SelectedItem = arrangement;
                // as the user's pick raises it
                typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { EventArgs.Empty });
            });
            Thread.Sleep(1000);
            OnPage(form, delegate
            {
                // the warning the tick shows is answered Yes
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    Form warning = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Visible && f.Controls.Find("btnYes", true).Length > 0);
                    if (null != warning)
                    {
                        timer.Dispose();
                        ((Button)warning.Controls.Find("btnYes", true)[0]).PerformClick();
                    }
                };
                timer.Start();
                // a click (the box ticks itself on it)
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(feature, new object[] { EventArgs.Empty });
            });
            // the Runtime's notices (of the request, then of the card's answer) reach the page in turn
            bool off = false;
            for (int i = 0; i < Timeout / 100 && !off; i++)
            {
                Thread.Sleep(100);
                OnPage(form, delegate { off = !feature.Checked; });
            }
            OnPage(form, delegate { form.Close(); });
            ui.Join(Timeout);
            return off ? null : "the page did not show the switch off again";
        }

        public string OpenAndClose(string page, string control)
        {
            Thread ui;
            Form form = Open(page, f => f.Controls.Find(control, true).Any(c => c.Visible), out ui);
            if (form == null)
            {
                return "no window";
            }
            OnPage(form, delegate { form.Close(); });
            // (the client's castes clean their aspects' pages up once the window has closed, on its thread)
            return ui.Join(Timeout) ? null : "the window did not close";
        }

        private static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        private static void MouseDown(Control control, MouseButtons button)
        {
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new MouseEventArgs(button, 1, 2, 2, 0) });
        }

        private static Form Open(string page, Func<Form, bool> ready, out Thread ui)
        {
            XManifest manifest = XManifest.NewXManifest();
            manifest.ReadManifest();
            XComponent xc = manifest.Components.Find("SingleAspectPage") as XComponent;
            Shell shell = new Client();
            Call(shell, "Initialize", "SingleAspectPage", xc, new ArrayList { page });
            ui = new Thread(() => Call(shell, "Run", new[] { page }, "SingleAspectPage")) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();

            Form form = null;
            for (int i = 0; i < Timeout / 100 && (form == null || !form.IsHandleCreated || !ready(form)); i++)
            {
                Thread.Sleep(100);
                form = Application.OpenForms.Cast<Form>().FirstOrDefault();
            }
            return form;
        }

        private string Run(string page, Func<Form, bool> ready, Func<Form, MethodInvoker[]> changes, string button)
        {
            Thread ui;
            Form form = Open(page, ready, out ui);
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
