/*
 * Extends IViewModelController with a settable ModalState and tree hooks: component-type and
 * tree-change notices, SetTree for a new root, CanNavigate for a proposed location, and
 * LocationChanged carrying old and new locations.
 */
using VELVIVEX.CLI.Component.Client.Shared;

using System.Windows.Forms;

namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
  public interface IDBViewModelController : IViewModelController
  {

    bool            ModalState  { get; set; }

    void            ComponentTypeChanged(DBComponentType newComponentType);
    void            TreeChanging();
    void            SetTree(IDBTreeNodeRoot tree);
    bool            CanNavigate(IDBTreeLocation newLocation, bool mustNavigate);
    void            LocationChanged(IDBTreeLocation oldLocation, IDBTreeLocation newLocation);

  } // end of interface

} // end of namespace
