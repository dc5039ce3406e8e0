using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Threading;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard
{
    /// <summary>
    /// Identify: shows each display's surface number, big and outlined, over the whole desktop of its
    /// surface for two seconds (DB_GraphicsIdentifyView, one window per display), then closes them.
    /// </summary>
    public sealed class IdentifyWPFWindow
    {
        private static readonly TimeSpan IdentifyTime = TimeSpan.FromMilliseconds(2000);

        /// <summary>
        /// 400 points, in device independent pixels.
        /// </summary>
        private static readonly double NumberSize = 400.0 * 96.0 / 72.0;

        private readonly List<Window> Windows_ = new List<Window>();

        public IdentifyWPFWindow(ObservableCollection<DB_GraphicsDisplayViewModel> displays)
        {
            foreach (DB_GraphicsDisplayViewModel display in displays)
            {
                SGraphicsAdapter adapter = ((HAspect)display.IDBTreePage.IDBAspect).Adapter.SAdapter as SGraphicsAdapter;
                Show(display.DisplaySurfaceIndex, adapter);
            }
            CloseLater();
        }

        /// <summary>Identify one adapter (a GPU): its surface number over its desktop.</summary>
        public IdentifyWPFWindow(SGraphicsAdapter adapter)
        {
            Show(adapter.SurfaceIndex.ToString(), adapter);
            CloseLater();
        }

        /// <summary>Every desktop's number on it (the Displays Manager 2 page's "identify all").</summary>
        public IdentifyWPFWindow(IEnumerable<SGraphicsAdapter> adapters)
        {
            foreach (SGraphicsAdapter adapter in adapters)
            {
                Show(adapter.SurfaceIndex.ToString(), adapter);
            }
            CloseLater();
        }

        /// <summary>A display's desktop number on the desktop it shows.</summary>
        public IdentifyWPFWindow(SGraphicsAdapter adapter, DisplayInfo display)
            : this(adapter)
        {
        }

        private void CloseLater()
        {
            DispatcherTimer timer = new DispatcherTimer();
            timer.Interval = IdentifyTime;
            timer.Tick += delegate
            {
                timer.Stop();
                foreach (Window window in Windows_)
                {
                    window.Close();
                }
                Windows_.Clear();
            };
            timer.Start();
        }

        private void Show(string surfaceIndex, SGraphicsAdapter adapter)
        {
            DB_GraphicsIdentifyView view = new DB_GraphicsIdentifyView();
            view.WindowStyle = WindowStyle.None;
            view.ShowInTaskbar = false;
            view.Topmost = true;
            view.DisplaySurfaceIndex.Text = surfaceIndex;
            view.OutlinedText.Content = surfaceIndex;
            view.OutlinedText.Tag = NumberSize;
            view.OutlinedText.HorizontalAlignment = HorizontalAlignment.Center;
            view.OutlinedText.VerticalAlignment = VerticalAlignment.Center;
            if (null != adapter)
            {
                ModeInfo mode = adapter.DisplaysManagerInfo.Mode.Control.Current;
                view.WindowStartupLocation = WindowStartupLocation.Manual;
                view.Left = mode.XPos;
                view.Top = mode.YPos;
                view.Width = mode.XRes;
                view.Height = mode.YRes;
            }
            Windows_.Add(view);
            view.Show();
        }
    }
}
