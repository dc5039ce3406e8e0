/*
 * Turns a list of DisplayInfo into one child display controller per entry and adds each child's
 * view model to Displays, in input order. Every child gets the same selection callback and tree
 * page. In popup mode the display titles are collapsed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using System.Windows;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard
{
    public class DB_GraphicsDSPVMController : DBSelectorViewModelController<DB_GraphicsDSPViewModel>
    {
        /// <summary>
        /// Holds the list passed to the constructor; its Count marks which child is the last.
        /// </summary>
        private List<DisplayInfo> DisplayInfos_;

        public DB_GraphicsDSPVMController(BaseViewModelController parent, List<DisplayInfo> displayInfos, IDBTreePage iDBTreePage, Action<Object> displaySelectedAction, bool popup)
            : base(new DB_GraphicsDSPViewModel("DB_GraphicsDSPViewModel", displaySelectedAction), "DB_GraphicsDSPVMController", parent)
        {
            DisplayInfos_ = displayInfos;

            foreach ( DisplayInfo display in DisplayInfos_ )
            {
                DB_GraphicsDisplayVMController dispCont = new DB_GraphicsDisplayVMController(this, displaySelectedAction, iDBTreePage, display);
                ViewModel.Displays.Add(dispCont.ViewModel);

                if ( popup )
                    dispCont.ViewModel.DisplayTitleVisibility = Visibility.Collapsed;

                // Each entry starts Visible, so every entry except the last keeps the separator
                // shown.
                dispCont.ViewModel.NotLastDisplay = Visibility.Visible;

                // Displays grows by one on each pass, so if it starts empty the counts match only
                // on the final entry. With three displays, entries one and two stay Visible and
                // entry three becomes Hidden; an empty list adds nothing.
                if ( ViewModel.Displays.Count == DisplayInfos_.Count )
                    dispCont.ViewModel.NotLastDisplay = Visibility.Hidden;
            }
        }
    }
}
