using System.Windows.Forms;
using VELVIVEX.CLI.Component.Client.Shared;

namespace VELVIVEX.CLI.Component.Dashboard.Shared.Private
{
    /// <summary>
    /// The dashboard's WPF window as the pages see it (DBUI.IDBForm): the Windows Forms control that owns
    /// their Windows Forms dialogs and help, and the conversion between the window's points and screen
    /// pixels.
    /// </summary>
    public interface IWPFWindow : IForm
    {
        Control FormHandle { get; }

        int PointsToPixels(double points);
        double PixelsToPoints(int pixels);
    }
}
