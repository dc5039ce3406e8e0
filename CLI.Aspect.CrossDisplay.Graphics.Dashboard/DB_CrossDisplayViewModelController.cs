/*
 * Routes show and hide of cross-display tree pages to one page controller that all instances share
 * through a static field. The page controller is created lazily on the first show, using that
 * instance's name. It survives DoDestroy and is released only by Cleanup. The two-page show and
 * hide variants use only the page being shown or hidden.
 */
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;
using System;
using System.Windows;


namespace VELVIVEX.CLI.Aspect.CrossDisplay.Graphics.Dashboard
{
    public class DB_CrossDisplayViewModelController : DB_GraphicsAspectVMController
    {
        private static readonly String DB_CrossDisplay_Page_Dictionary = 
            "pack://application:,,,/CLI.Aspect.CrossDisplay.Graphics.Dashboard;component/Dictionaries/DB_CrossDisplayPageDictionary.xaml";

        /// <summary>
        /// Static, so every instance shows and hides through the same page controller; it is null
        /// until the first DoShow and again after Cleanup.
        /// </summary>
        private static DB_CrossDisplayPageViewModelController DB_CrossDisplayPageViewModelController = null;



        protected override void DoShowSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            base.DoShowSelectorInvoker(pageToShow, pageToHide);
        }



        protected override void DoHideSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            base.DoHideSelectorInvoker(pageToHide, pageToShow);
        }



        protected override void DoShow(IDBTreePage pageToShow)
        {
            if (null == pageToShow)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            // Created on first use with the name of the instance that shows first; later instances
            // reuse it.
            if (null == DB_CrossDisplayPageViewModelController)
            {
                DB_CrossDisplayPageViewModelController = new DB_CrossDisplayPageViewModelController(InstanceName);
            }

            DB_CrossDisplayPageViewModelController.Show(pageToShow);
        }



        protected override void DoShow(IDBTreePage nodeToShow, IDBTreePage nodeToHide)
        {
            DoShow(nodeToShow);
        }



        protected override void DoHide(IDBTreePage pageToHide)
        {
            if (null == pageToHide)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            // Hiding before any show does nothing.
            if (null != DB_CrossDisplayPageViewModelController)
            {
                DB_CrossDisplayPageViewModelController.Hide(pageToHide);
            }
        }



        protected override void DoHide(IDBTreePage nodeToHide, IDBTreePage nodeToShow)
        {
            DoHide(nodeToHide);
        }



        /// <summary>
        /// The shared page controller is left alive because other instances use it; Cleanup
        /// releases it.
        /// </summary>
        protected override void DoDestroy()
        {
            // DO NOT DESTROY THIS STATIC OBJECT
        }



        /// <summary>
        /// Destroys the shared page controller and nulls the field, so the next DoShow creates a
        /// new one.
        /// </summary>
        internal static void Cleanup()
        {
            if (null != DB_CrossDisplayPageViewModelController)
            {
                DB_CrossDisplayPageViewModelController.Destroy();
                DB_CrossDisplayPageViewModelController = null;
            }
        }



        /// <summary>
        /// Delegates view model creation to the shared page controller.
        /// </summary>
        public override DBPageViewModel Create()
        {
            return DB_CrossDisplayPageViewModelController.Create();
        }

    }
}
