using System;
using System.Drawing;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    /// <summary>
    /// Bezel compensation of a display group as BezelCompensateActions drives it: the calibration window (BezelCalibrationControl) over the group's whole desktop, one pattern per display; what the user moves, finishes
    /// or leaves comes back as this object's events.
    /// </summary>
    internal sealed class BezelCalibration
    {
        private readonly BezelCalibrationControl Control_;

        public event EventHandler<DisplayConfigChangedArgs> DisplayConfigChanged;
        public event EventHandler Done;
        public event EventHandler Exited;

        /// <param name="location">the group desktop's top left corner on the screen</param>
        /// <param name="size">the group desktop's size</param>
        /// <param name="displaySizes">each display's size (row, column); the calibration takes the displays as alike</param>
        /// <param name="offsetStep">how far one arrow click moves a display's pattern</param>
        public BezelCalibration(System.Windows.Point location, System.Windows.Size size, int cols, int rows, System.Windows.Size[,] displaySizes, System.Windows.Size offsetStep,
            bool preview, bool expandable, bool displayGrid, bool reserved, bool keepOnScreenForDebug, bool debugData)
        {
            Control_ = new BezelCalibrationControl(new Rectangle((int)location.X, (int)location.Y, (int)size.Width, (int)size.Height), cols, rows,
                ToDrawing(displaySizes[0, 0]), ToDrawing(offsetStep), DB_SurfacesManager.stringHolder1)
            {
                Expandable = expandable,
                DisplayGrid = displayGrid,
                DebugData = debugData
            };
            Control_.Preview = preview;
            Control_.DisplayConfigChanged += (sender, e) => { if (null != DisplayConfigChanged) DisplayConfigChanged(this, e); };
            Control_.Done += (sender, e) => { if (null != Done) Done(this, e); };
            Control_.Exited += (sender, e) => { if (null != Exited) Exited(this, e); };
            Control_.CreateControl();
        }

        /// <summary>Whether the calibration window could be made.</summary>
        public bool Created { get { return Control_.Created; } }
        public bool Topmost { get { return Control_.TopMost; } set { Control_.TopMost = value; } }

        public bool SetDisplayOffset(Cell cell, System.Windows.Size offset)
        {
            return Control_.SetDisplayOffset(cell, ToDrawing(offset));
        }

        private static Size ToDrawing(System.Windows.Size size)
        {
            return new Size((int)size.Width, (int)size.Height);
        }

        public void StartCalibration()
        {
            Control_.StartCalibration();
        }

        public void EndCalibration()
        {
            Control_.EndCalibration();
        }
    }
}
