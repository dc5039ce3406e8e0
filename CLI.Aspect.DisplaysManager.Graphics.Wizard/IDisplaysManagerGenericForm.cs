/*
 * Declares the contract a displays-manager form offers: caste and graphics-caste objects,
 * per-adapter arrays with a current selection index, and scroll bars. It also has operations to
 * populate the form, switch the selected adapter, auto-apply, and fetch adapter data or allowed
 * rotations by index.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics
{
    public interface IDisplaysManagerGenericForm
    {
        SCaste sCaste { get; }
        SGraphicsCaste sGraphicsCaste { get; }
        ICaste iCaste { get; }
        IGraphicsCaste iGraphicsCaste { get; }
        SAdapter[] sAdapters { get; }
        DMInfo[] dminfos { get; }
        int currentSelectiveIndex { get; }
        HScrollBar hScrollbar { get; }
        VScrollBar vScrollbar { get; }

        SGraphicsAdapter GetCurrentSelectiveSGraphicsAdapter();
        SGraphicsAdapter GetSGraphicsAdapter(int adapterIndex);
        DMInfo GetCurrentSelectiveDM_INFO();
        DMInfo GetDM_INFO(int adapterIndex);
        void Populate();
        void ChangeAdapter(int adapterIndex);
        void AutoApply();
        List<Angle> GetAllowableRotations(int adapterIndex);
    }
}
