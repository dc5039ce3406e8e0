/*
 * Lets a dashboard aspect show a framelock/genlock page through one page view-model controller
 * that all instances share. The constructor hands a single XAML resource dictionary to the base
 * class. The first DoShow lazily builds the shared controller, and later Show, Hide and Create
 * calls forward to it. Cleanup destroys it and clears the reference, so the next DoShow builds a
 * fresh one.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Dashboard
{
    /// <summary>
    /// Dictionary that can also look up a key from its value.
    /// </summary>
    class LookupDictionary<key,value> : Dictionary <key,value>
    {
        /// <summary>
        /// Scans the entries in enumeration order and returns the key of the first entry whose
        /// value equals lookupValue, so with duplicate values the first one found wins. With no
        /// match, including on an empty dictionary, it throws ArgumentException.
        /// </summary>
        public key LookupKey(value lookupValue)
        {
            
                foreach (KeyValuePair<key, value> kvpair in this)
                {
                    if (lookupValue.Equals(kvpair.Value))
                    {
                        return (kvpair.Key);
                    }
                 }
                throw new ArgumentException("Value Not Found");
        }
    }
    public class DB_FramelockGenlockViewModelController : DB_GraphicsAspectVMController
    {
        #region Fields

        /// <summary>
        /// Pack URI of the resource dictionary given to the base constructor as the only page
        /// dictionary.
        /// </summary>
        private static readonly string DB_FramelockGenlock_Page_Dictionary = 
                                      @"pack://application:,,,/CLI.Aspect.FramelockGenlock.Graphics.Dashboard;component/Dictionaries/DB_FramelockGenlockPageDictionary.xaml";
        
        /// <summary>
        /// Static, so one page controller serves every instance. It is built with the InstanceName
        /// of whichever instance shows a page first.
        /// </summary>
        private static DB_FramelockGenlockPageViewModelController DB_FramelockGenlockPageViewModelController = null;

        #endregion Fields

        #region Constructor

        public DB_FramelockGenlockViewModelController(string name)
            : base(null,
                   new List<string> { DB_FramelockGenlock_Page_Dictionary},
                   name)
        { }

        #endregion Constructor

        #region DoXXX

        protected override void DoDestroy() { }

        internal static void Cleanup()
        {
            // Calling Cleanup again after the reference is cleared does nothing.
            if (DB_FramelockGenlockPageViewModelController != null)
            {
                DB_FramelockGenlockPageViewModelController.Destroy();
                DB_FramelockGenlockPageViewModelController = null;
            }
        }
        protected override void DoShow(IDBTreePage pageToShow)
        {
            if (pageToShow == null) { LogMessages.ReportNullArgumentAndThrowException("pageToShow"); }

            if (DB_FramelockGenlockPageViewModelController == null)
            {
                // pageToShow must also implement IDBTreeLocation, or this cast throws
                // InvalidCastException.
                IDBTreeLocation treeLocation = (IDBTreeLocation)pageToShow;
                DB_FramelockGenlockPageViewModelController = new DB_FramelockGenlockPageViewModelController(this.InstanceName,
                                                                                                   treeLocation,
                                                                                                  pageToShow.IDBAspect);
            }
            DB_FramelockGenlockPageViewModelController.Show(pageToShow);
        }

        protected override void DoHide(IDBTreePage pageToHide)
        {
            if (pageToHide == null) { LogMessages.ReportNullArgumentAndThrowException("pageToHide"); }

            // Hiding before any page has been shown does nothing.
            if (DB_FramelockGenlockPageViewModelController != null)
            { DB_FramelockGenlockPageViewModelController.Hide(pageToHide); }
        }

        #endregion DoXXX
        #region Create

        public override DBPageViewModel Create()
        {
            // Forwards to the shared controller, so a DoShow must already have created it.
            return DB_FramelockGenlockPageViewModelController.Create();
        }

        #endregion Create
    }
}
