/*
 * Declares what a displays-manager form exposes to its callers. It gives read-only access to the
 * caste objects, the adapter and DMInfo arrays, the current selection index and the form's two
 * scroll bars. Its operations fetch per-adapter data, populate the form, switch adapter,
 * auto-apply and list allowable rotations.
 */
namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics {
    #region Include(s)
    using System;
    using System.Windows.Forms;
		
	using VELVIVEX.CLI.Caste.Graphics.Shared;
	using VELVIVEX.CLI.Component.Wizard.Shared.Private;
	using VELVIVEX.CLI.Foundation;
    #endregion

    public interface IDisplaysManagerGenericForm {
        #region Properties 
        SCaste sCaste { 
            get; }
        SGraphicsCaste sGraphicsCaste {
            get; } 
        ICaste iCaste {
            get; } 
        IGraphicsCaste iGraphicsCaste {
            get; } 
        SAdapter[] sAdapters {
            get; }
        DMInfo[] dminfos {
            get; }
        Int32 currentSelectiveIndex {
            get; }
        HScrollBar hScrollbar {
            get; }
        VScrollBar vScrollbar {
            get; }
        #endregion 

        #region Operations
        /// <summary>
        /// Each getter pair has a by-index form and a current-selection form. The interface fixes
        /// no valid index range and no result for an out-of-range index.
        /// </summary>
        SGraphicsAdapter GetCurrentSelectiveSGraphicsAdapter();

        SGraphicsAdapter GetSGraphicsAdapter(int adapterIndex);

	    DMInfo GetCurrentSelectiveDM_INFO();

		DMInfo GetDM_INFO(int adapterIndex);

        void Populate();
        
        void ChangeAdapter(int adapterIndex);

        void AutoApply();

        /// <summary>
        /// Returns a List of Angle for the given adapter index.
        /// </summary>
        System.Collections.Generic.List<Angle> GetAllowableRotations(int adapterIndex);

        #endregion

    } // End of public interface IDisplaysManagerGenericForm
} // End of namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics
