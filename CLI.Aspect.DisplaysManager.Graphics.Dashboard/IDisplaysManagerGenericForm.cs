/*
 * Declares what a display-management dashboard form must expose: read-only properties for caste
 * objects, adapter arrays, a selected index and two scrollbars, plus methods that query
 * per-adapter data, populate, switch adapter, auto-apply and list rotations. The contract defines
 * only getters, so callers get no property setters and must act through the methods.
 */
namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    public interface IDisplaysManagerGenericForm
    {
        Foundation.SCaste                                                                sCaste                               {get;}
        Caste.Graphics.Shared.SGraphicsCaste                                             sGraphicsCaste                       {get;}
        Foundation.ICaste                                                                iCaste                               {get;}
        Caste.Graphics.Shared.IGraphicsCaste                                             iGraphicsCaste                       {get;}
        Foundation.SAdapter[]                                                            sAdapters                            {get;}
        Caste.Graphics.Shared.DMInfo[]                                     dminfos                              {get;}
        /// <summary>
        /// Read-only here; ChangeAdapter is the only member that takes an index and returns
        /// nothing.
        /// </summary>
        int                                                                              currentSelectiveIndex                {get;}
        /// <summary>
        /// Exposed as live WinForms controls, so any holder of the interface can read or move their
        /// positions directly.
        /// </summary>
        System.Windows.Forms.HScrollBar                                                  hScrollbar                           {get;}
        System.Windows.Forms.VScrollBar                                                  vScrollbar                           {get;}
 
        /// <summary>
        /// Each current-selection getter has an index-taking twin below that returns the same type.
        /// </summary>
        Caste.Graphics.Shared.SGraphicsAdapter                                           GetCurrentSelectiveSGraphicsAdapter  ();
        Caste.Graphics.Shared.SGraphicsAdapter                                           GetSGraphicsAdapter                  (int adapterIndex);
        Caste.Graphics.Shared.DMInfo                                       GetCurrentSelectiveDM_INFO           ();
        Caste.Graphics.Shared.DMInfo                                       GetDM_INFO                           (int adapterIndex);
        void                                                                             Populate                             ();
        void                                                                             ChangeAdapter                        (int adapterIndex);
        void                                                                             AutoApply                            ();
        /// <summary>
        /// Declared as a List rather than an array, so the returned collection can be resized by
        /// the caller.
        /// </summary>
        System.Collections.Generic.List<Caste.Graphics.Shared.Angle>       GetAllowableRotations                (int adapterIndex);
    }
}
