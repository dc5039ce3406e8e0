using System.Windows.Forms;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared;

using CASTEGRAPHICS = VELVIVEX.CLI.Caste.Graphics;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Wizard
{
	/// <summary>
	/// Summary description for IDisplaysManagerGenericForm.
	/// </summary>
    public interface IDisplaysManagerGenericForm
	{    
        /// <summary>
        ///  Retrieves the double array of result code object
        /// </summary>
        SCaste sCaste {get;}

        /// <summary>
        ///  Retrieves the special shared object
        /// </summary>
        SGraphicsCaste sGraphicsCaste {get;}

        /// <summary>
        ///  Retrieves the caste class value
        /// </summary>
        ICaste iCaste {get;}

        /// <summary>
        ///  Retrieves the caste graphics class value
        /// </summary>
        IGraphicsCaste iGraphicsCaste {get;}

        /// <summary>
        ///  Retrieves the Foundation engine compatible array of Adapter data structure object
        /// </summary>
        SAdapter[] sAdapters {get;}

        /// <summary>
        ///  Retrieves the graphics array of DM_INFO object
        /// </summary>
        DMInfo[] dminfos {get;}

        /// <summary>
        /// Represents the current selective index of graphcis adapter selected
        /// </summary>
        int currentSelectiveIndex {get;}

        /// <summary>
        /// Represents the wizard form HScroll bar
        /// </summary>
        HScrollBar hScrollbar {get;}

        /// <summary>
        /// Represents the wizard form VScrollbar
        /// </summary>
        VScrollBar vScrollbar {get;}

        /// <summary>
        /// Retrieves the currently selected graphics adapter SGraphicsAdapter object
        /// </summary>
        /// <returns>Returns currently selected SGraphicsAdapter object</returns>
        SGraphicsAdapter GetCurrentSelectiveSGraphicsAdapter();

        /// <summary>
        /// Retrieves the SGraphicsAdapter object
        /// </summary>
        /// <param name="adapterIndex_">adapterIndex_</param>
        /// <returns>return SGraphicsAdapter SGraphicsAdapter object indexed by adapterIndex_</returns>
        SGraphicsAdapter GetSGraphicsAdapter(int adapterIndex_);

        /// <summary>
        /// Retrieves the currently selected graphics adapter display manager information DM_INFO object
        /// </summary>
        /// <returns>Returns currently selected DMInfo object</returns>
        DMInfo GetCurrentSelectiveDM_INFO();

        /// <summary>
        /// Retrieves the DMInfo object
        /// </summary>
        /// <param name="adapterIndex_">adapterIndex_</param>
        /// <returns>Returns DM_INFO DMInfo object indexed by adapterIndex_</returns>
        DMInfo GetDM_INFO(int adapterIndex_);

        /// <summary>
        /// Used to populate display configuration related information to the UI.
        /// </summary>
        void Populate();

        /// <summary>
        /// Used to change the display configuration context compatible to specified adapterIndex's adapter
        /// </summary>
        /// <param name="adapterIndex_">adapterIndex_</param>
        void ChangeAdapter(int adapterIndex_);

        /// <summary>
        /// Provided to apply an associated UI action directly inside the UI
        /// This method is used by controller to automatically signal an apply operation to a registered UI
        /// to show quasi-auto/Batch-mode display configuration behaviour
        /// </summary>
        void AutoApply();
	}
}
