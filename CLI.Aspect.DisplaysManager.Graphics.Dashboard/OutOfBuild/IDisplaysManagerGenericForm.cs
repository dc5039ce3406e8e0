/*
 * Sets the contract for a displays-manager form: caste data, adapter and DMInfo arrays, a selected
 * index and its scroll bars, plus lookups by index or by current selection and actions to
 * populate, switch adapter and auto-apply. Warning 0618, use of obsolete members, is suppressed
 * for this file.
 */
using System.Collections.Generic;

#pragma warning disable 0618

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics
{
    public interface IDisplaysManagerGenericForm
    {
        Foundation.SCaste sCaste { get; }
        Caste.Graphics.Shared.SGraphicsCaste sGraphicsCaste { get; }
        Foundation.ICaste iCaste { get; }
        Caste.Graphics.Shared.IGraphicsCaste iGraphicsCaste { get; }
        Foundation.SAdapter[] sAdapters { get; }
        Caste.Graphics.Shared.DMInfo[] dminfos { get; }
        int currentSelectiveIndex { get; }
        System.Windows.Forms.HScrollBar hScrollbar { get; }
        System.Windows.Forms.VScrollBar vScrollbar { get; }

        Caste.Graphics.Shared.SGraphicsAdapter GetCurrentSelectiveSGraphicsAdapter();
        Caste.Graphics.Shared.SGraphicsAdapter GetSGraphicsAdapter(int adapterIndex);
        Caste.Graphics.Shared.DMInfo GetCurrentSelectiveDM_INFO();
        Caste.Graphics.Shared.DMInfo GetDM_INFO(int adapterIndex);
        void Populate();
        void ChangeAdapter(int adapterIndex);
        void AutoApply();
        /// <summary>
        /// Rotations come back as a list of Angle values for the given adapter index.
        /// </summary>
        List<CLI.Caste.Graphics.Shared.Angle> GetAllowableRotations(int adapterIndex);
    }
}
