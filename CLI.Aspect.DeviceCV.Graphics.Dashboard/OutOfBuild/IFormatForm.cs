/*
 * Contract for a format form: show or hide it for a tree page, read its dongle type and picture
 * box, and dispose it.
 */
using System.Windows.Forms;

using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Dashboard
{
    interface IFormatForm
    {
        void Show(IDBTreePage nodeToShow);
        void Hide(IDBTreePage nodeToShow);

        // Information requests...
        VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared.ConnectType DongleType { get; }
        PictureBox GetFormatsPictureBox();
        void DisposeFormatForm();
    }
}
