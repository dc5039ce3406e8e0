using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared
{
    /// <summary>
    /// A display group's desktop zoomed over the canvas: it grows from the selected surface's place and size to the
    /// zoomed ones (OnSurfaceGrowingFinished_), then, while arranging, the user clicks the grid cell that each display
    /// of the group shows, in turn (PickedGridsList; OnFirstGridPicked_, OnPickingGridsFinished_ once every cell is
    /// picked; UnDo takes the last pick back). The background form covers the group's desktop in black and shows the
    /// next display to pick in green, so the user sees which one it is.
    /// </summary>
    public class SurfaceGrow : Surface
    {
        private const int GrowSteps = 10;
        private readonly Size StartSize_, EndSize_;
        private readonly Point StartLocation_, EndLocation_;
        private Image DesktopImage_;
        private bool Creating_;
        private Form BackgroundForm_;
        private Thread ResizeThread_;
        private volatile bool SurfaceGrowing_;

        public event EventHandler<SurfaceGrowingFinishedEventArgs> OnSurfaceGrowingFinished_;
        public event EventHandler<PickingFirstGridEventArgs> OnFirstGridPicked_;
        public event EventHandler<PickingGridsFinishedEventArgs> OnPickingGridsFinished_;

        public SurfaceGrow(IDisplayManagerCCAAContext iDisplayManagerContext, IDisplayManagerUIContext iUIContext, SGraphicsAdapter adapter,
            Size startSize, Size endSize, Point startLocation, Point endLocation, Image surfaceImage, Image canvasImage, bool allowDesktopImage)
            : base(iDisplayManagerContext, iUIContext, adapter, null)
        {
            StartSize_ = startSize;
            EndSize_ = endSize;
            StartLocation_ = startLocation;
            EndLocation_ = endLocation;
            DesktopImage_ = surfaceImage;
            AllowDesktopImage = allowDesktopImage;
            Bounds = new Rectangle(startLocation, startSize);
            ResizeThread_ = new Thread(Grow) { IsBackground = true, Name = "SurfaceGrow" };
        }

        /// <summary>True once the surface has grown to its zoomed size (ArrangeActions.IsGrowingSurfaceOver).</summary>
        public bool SurfaceGrowing { get { return SurfaceGrowing_; } }
        public Thread ResizeThread { get { return ResizeThread_; } }

        /// <summary>Grows the surface in steps on its own thread; the steps are drawn on the UI thread.</summary>
        public void GrowSurface()
        {
            SurfaceGrowing_ = false;
            if (0 != (ResizeThread_.ThreadState & ThreadState.Unstarted))
            {
                ResizeThread_.Start();
            }
        }

        private void Grow()
        {
            for (int step = 1; step <= GrowSteps; step++)
            {
                Thread.Sleep(25);
                float f = (float)step / GrowSteps;
                Rectangle bounds = new Rectangle(
                    StartLocation_.X + (int)((EndLocation_.X - StartLocation_.X) * f), StartLocation_.Y + (int)((EndLocation_.Y - StartLocation_.Y) * f),
                    StartSize_.Width + (int)((EndSize_.Width - StartSize_.Width) * f), StartSize_.Height + (int)((EndSize_.Height - StartSize_.Height) * f));
                if (IsDisposed || !IsHandleCreated)
                {
                    return;
                }
                Invoke(new MethodInvoker(() => Bounds = bounds));
            }
            SurfaceGrowing_ = true;
            BeginInvoke(new MethodInvoker(() =>
            {
                if (null != OnSurfaceGrowingFinished_) OnSurfaceGrowingFinished_(this, new SurfaceGrowingFinishedEventArgs());
            }));
        }

        /// <summary>While a display group is created the zoomed desktop shows neither number nor buttons.</summary>
        public void SurfaceCreatingUpdateVisual(bool creating)
        {
            Creating_ = creating;
            Invalidate();
        }

        /// <summary>Arranging: the grid's cells are picked with the mouse and numbered in the order picked.</summary>
        public void SurfaceArrangingUpdateVisual(bool arranging)
        {
            Arranging_ = arranging;
            if (arranging)
            {
                PickedGridsList.Clear();
            }
            Invalidate();
            UpdateBackgroundForm();
        }

        /// <summary>The desktop's picture, as it was when the surface was chosen, stands for its colour from now on.</summary>
        public void MakeStaticDesktopImage()
        {
            if (null != DesktopImage_)
            {
                DesktopImage_ = new Bitmap(DesktopImage_, Math.Max(1, Width), Math.Max(1, Height));
                AllowDesktopImage = true;
            }
            Invalidate();
        }

        public void ShowBackgroundForm()
        {
            if (null == BackgroundForm_ || BackgroundForm_.IsDisposed)
            {
                BackgroundForm_ = new Form
                {
                    FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, ShowInTaskbar = false,
                    BackColor = Color.Black, Bounds = Resolution, Text = Index.ToString()
                };
                BackgroundForm_.Paint += (sender, e) => DrawRectangleOnForm();
            }
            BackgroundForm_.Show();
            if (null != IUIContext_)
            {
                IUIContext_.MakeCCCOnTop(true);
            }
        }

        public void HideBackgroundForm()
        {
            if (null != BackgroundForm_ && !BackgroundForm_.IsDisposed)
            {
                BackgroundForm_.Close();
                BackgroundForm_ = null;
                if (null != IUIContext_)
                {
                    IUIContext_.MakeCCCOnTop(false);
                }
            }
        }

        /// <summary>On the background form: the displays already picked dark, the next one to pick green.</summary>
        public void DrawRectangleOnForm()
        {
            if (null == BackgroundForm_ || BackgroundForm_.IsDisposed)
            {
                return;
            }
            XY grid = Grid;
            using (System.Drawing.Graphics g = BackgroundForm_.CreateGraphics())
            {
                g.Clear(Color.Black);
                int next = NextCell(grid);
                if (next >= 0)
                {
                    Size form = BackgroundForm_.ClientSize;
                    g.FillRectangle(Brushes.Green, CellBounds(next, grid, form));
                }
            }
        }

        private void UpdateBackgroundForm()
        {
            if (null != BackgroundForm_ && !BackgroundForm_.IsDisposed)
            {
                BackgroundForm_.Invalidate();
            }
        }

        /// <summary>The display to pick next: the first cell (row by row) of the group's current layout not picked yet.</summary>
        private int NextCell(XY grid)
        {
            for (int cell = 0; cell < grid.X * grid.Y; cell++)
            {
                if (!PickedGridsList.Contains(cell)) return cell;
            }
            return -1;
        }

        private static Rectangle CellBounds(int cell, XY grid, Size size)
        {
            int column = cell % grid.X, row = cell / grid.X;
            return new Rectangle(size.Width * column / grid.X, size.Height * row / grid.Y, size.Width / grid.X, size.Height / grid.Y);
        }

        /// <summary>Takes the last pick back.</summary>
        public void UnDo()
        {
            if (PickedGridsList.Count > 0)
            {
                PickedGridsList.RemoveAt(PickedGridsList.Count - 1);
                Invalidate();
                UpdateBackgroundForm();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (!Arranging_ || e.Button != MouseButtons.Left)
            {
                base.OnMouseUp(e);
                return;
            }
            XY grid = Grid;
            int cell = Math.Min(grid.Y - 1, e.Y * grid.Y / Math.Max(1, Height)) * grid.X + Math.Min(grid.X - 1, e.X * grid.X / Math.Max(1, Width));
            if (PickedGridsList.Contains(cell))
            {
                return;
            }
            PickedGridsList.Add(cell);
            Invalidate();
            UpdateBackgroundForm();
            if (1 == PickedGridsList.Count && null != OnFirstGridPicked_)
            {
                OnFirstGridPicked_(this, new PickingFirstGridEventArgs());
            }
            if (grid.X * grid.Y == PickedGridsList.Count && null != OnPickingGridsFinished_)
            {
                OnPickingGridsFinished_(this, new PickingGridsFinishedEventArgs());
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (AllowDesktopImage && null != DesktopImage_)
            {
                GraphicsContext_ = e.Graphics;
                e.Graphics.DrawImage(DesktopImage_, ClientRectangle);
                DrawGrid();
            }
            else
            {
                base.OnPaint(e);
            }
            if (Arranging_)
            {
                XY grid = Grid;
                using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                using (var font = new Font(Font.FontFamily, Math.Max(8f, Height / grid.Y / 3f), FontStyle.Bold, GraphicsUnit.Pixel))
                {
                    for (int i = 0; i < PickedGridsList.Count; i++)
                    {
                        e.Graphics.DrawString((i + 1).ToString(), font, Brushes.White, CellBounds(PickedGridsList[i], grid, ClientSize), format);
                    }
                }
            }
        }

        protected override void DrawBadge()
        {
            if (!Creating_ && !Arranging_)
            {
                base.DrawBadge();
            }
        }

        protected override void DrawButtons()
        {
            if (!Creating_ && !Arranging_)
            {
                base.DrawButtons();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                HideBackgroundForm();
            }
            base.Dispose(disposing);
        }
    }
}
