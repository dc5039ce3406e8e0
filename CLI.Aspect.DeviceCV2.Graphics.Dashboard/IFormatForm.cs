/*
 * Defines a form contract that is shown or hidden for a tree leaf node, exposes a picture box,
 * reports its connection type and disposes itself.
 */
using VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Dashboard
{
  internal interface IFormatForm
  {
    ConnectType DongleType { get; }

    void DisposeFormatForm();
    PictureBox GetFormatsPictureBox();
    void Hide(IDBTreeNodeLeaf nodeToShow);
    void Show(IDBTreeNodeLeaf nodeToShow);
  }
}
