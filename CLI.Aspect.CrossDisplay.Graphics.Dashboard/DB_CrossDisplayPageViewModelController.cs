/*
 * Drives the WPF cross-display page. It keeps the graphics adapter of the shown page and mirrors
 * its requested cross-display mode into the view model's checked flags on each adapter change.
 * When a command runs, it writes the chosen mode into that adapter and sends it back with Put. It
 * reports itself as always at default and never showing defaults.
 */
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using System;


namespace VELVIVEX.CLI.Aspect.CrossDisplay.Graphics.Dashboard
{
    internal sealed class DB_CrossDisplayPageViewModelController : DBPageViewModelController
    {
        internal readonly DB_CrossDisplayPageViewModel DB_CrossDisplayPageViewModel;
        /// <summary>
        /// Adapter the commands act on. It is set on show and on each adapter change, and it is
        /// null when the latest adapter is not a graphics adapter, which makes both commands do
        /// nothing.
        /// </summary>
        private SGraphicsAdapter SGraphicsAdapter_;

        /// <summary>
        /// Null when there is no caste or the caste is not a graphics caste.
        /// </summary>
        private SGraphicsCaste SGraphicsCaste
        {
            get
            {
                if (null != SCaste)
                {
                    return SCaste as SGraphicsCaste;
                }

                return null;
            }
        }

        /// <summary>
        /// The view model is created inline for the base and read back through ViewModel to wire
        /// its commands. DBAdapter_Changes is the notification type handed to the base.
        /// </summary>
        internal DB_CrossDisplayPageViewModelController(String name)
            : base(new DB_CrossDisplayPageViewModel("DB_CrossDisplayPageViewModel"), name,
                null, DBPageViewModelController_Notification_Type.DBAdapter_Changes)
        {
            DB_CrossDisplayPageViewModel = ViewModel as DB_CrossDisplayPageViewModel;
            DB_CrossDisplayPageViewModel.CrossDisplayCommand = new RelayCommand(CrossDisplay_Command_Execute);
            DB_CrossDisplayPageViewModel.MultiAdapterCommand = new RelayCommand(MultiAdapter_Command_Execute);
        }



        /// <summary>
        /// Destroys the view model before the base.
        /// </summary>
        protected sealed override void DoDestroy()
        {
            DB_CrossDisplayPageViewModel.Destroy();
            base.DoDestroy();
        }



        protected sealed override Boolean AtDefault()
        {
            return true;
        }



        protected sealed override Boolean ShowDefault()
        {
            return false;
        }



        /// <summary>
        /// Any requested mode other than CrossDisplay checks multi-adapter. Both flags are set so
        /// the pair stays exclusive, and each setter also refreshes PreviewImage.
        /// </summary>
        protected sealed override void DoAdapterValueChanges(SCCAA newSCCAA)
        {
            SGraphicsAdapter_ = newSCCAA as SGraphicsAdapter;

            if (null != SGraphicsAdapter_)
            {
                if (XDMode.CrossDisplay == SGraphicsAdapter_.DisplaysManagerInfo.CrossDisplay.XDMode.Requested)
                {
                    DB_CrossDisplayPageViewModel.CrossDisplayIsChecked = true;
                    DB_CrossDisplayPageViewModel.MultiAdapterIsChecked = false;
                }
                else
                {
                    DB_CrossDisplayPageViewModel.MultiAdapterIsChecked = true;
                    DB_CrossDisplayPageViewModel.CrossDisplayIsChecked = false;
                }
            }

        }



        protected override void DoShow(IDBTreePage pageToShow)
        {
            if (null == pageToShow)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            // Takes the adapter from the page; a non-graphics adapter leaves it null.
            SGraphicsAdapter_ = pageToShow.IDBAspect.Adapter.SAdapter as SGraphicsAdapter;
        }



        /// <summary>
        /// Writes CrossDisplay as the requested mode and sends the whole adapter back; the view
        /// model flags are not touched here.
        /// </summary>
        private void CrossDisplay_Command_Execute(object param)
        {
            if (null != SGraphicsAdapter_)
            {
                SGraphicsAdapter_.DisplaysManagerInfo.CrossDisplay.XDMode.Requested = XDMode.CrossDisplay;
                SGraphicsAdapter_.IAdapter.Put(SGraphicsAdapter_);
            }

        }



        /// <summary>
        /// Same as the cross-display command, with MultipleAdapter as the mode.
        /// </summary>
        private void MultiAdapter_Command_Execute(object param)
        {
            if (null != SGraphicsAdapter_)
            {
                SGraphicsAdapter_.DisplaysManagerInfo.CrossDisplay.XDMode.Requested = XDMode.MultipleAdapter;
                SGraphicsAdapter_.IAdapter.Put(SGraphicsAdapter_);
            }
        }

    }
}
