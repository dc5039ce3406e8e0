//---------------------------------------------------------------------------
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.Radeon3DLegacy.Graphics.Dashboard
{
    //---------------------------------------------------------------------------
    internal sealed class AAMaximumResolutionTable
    {
        //---------------------------------------------------------------------------
        internal readonly int aaMode;
        /// <summary>
        /// Read-only strings stored next to aaMode. They are fixed by the constructor and have no
        /// behaviour of their own.
        /// </summary>
        internal readonly string str32MB;
        internal readonly string str64MB;
        internal readonly string str128MB;

        //---------------------------------------------------------------------------
        internal AAMaximumResolutionTable(int aaModeIn, string str32MBIn, string str64MBIn, string str128MBIn)
        {
            aaMode = aaModeIn;
            
            str32MB = str32MBIn;
            str64MB = str64MBIn;
            str128MB = str128MBIn;

        }
    }
}
//---------------------------------------------------------------------------
namespace VELVIVEX.CLI.Aspect.Radeon3DLegacy.Graphics.Dashboard
{
    using LOG.Foundation;
    using Shared;
    using Foundation;
    using Foundation.Clients;
    using Component.Dashboard.Shared;
    //---------------------------------------------------------------------------
    internal sealed class DB_Radeon3DLegacyApiSpecificControl : DBControls
    //---------------------------------------------------------------------------
    {
        /// <summary>
        /// Set by Initialize_DB and cleared by Destroy_DB. Show uses both when it creates the
        /// shared form, so Initialize_DB must come first.
        /// </summary>
        private StringHolder stringHolder;
        private Panel drawArea;
        /// <summary>
        /// Static, so every instance of this control shares one form. It is created on the first
        /// Show and dropped only by Cleanup_DB.
        /// </summary>
        private static ApiSpecificForm mainForm = null;

        //---------------------------------------------------------------------------
        #region Construction
        //---------------------------------------------------------------------------
        public DB_Radeon3DLegacyApiSpecificControl(string name)
            : base(name)
        { }
        //---------------------------------------------------------------------------
        internal void Initialize_DB(StringHolder stringHolder, Panel drawArea)
        {
            // Both arguments are checked before either field is set, so a failed call changes
            // nothing.
            if (stringHolder == null) Services.ReportNullArgumentAndThrowException("stringHolder");
            if (drawArea == null) Services.ReportNullArgumentAndThrowException("drawArea");

            this.stringHolder = stringHolder;
            this.drawArea = drawArea;
        }
        //---------------------------------------------------------------------------
        public void Destroy_DB()
        {
            // Clears only this instance's references. The shared form stays alive until
            // Cleanup_DB.
            stringHolder = null;
            drawArea = null;
        }
        //---------------------------------------------------------------------------
        internal static void Cleanup_DB()
        {
            if (mainForm != null) 
            {
                mainForm.Dispose();
                // Reset to null so a later Show builds a fresh form.
                mainForm = null;                
            }        
        }
        //---------------------------------------------------------------------------
        #endregion
        //---------------------------------------------------------------------------
        #region Methods
        //---------------------------------------------------------------------------
        public override void Show(IDBTreeNodeLeaf nodeToShow)
        {
            // The first Show, from any instance, builds the form with that instance's stringHolder
            // and adds it to that instance's drawArea. Later Shows reuse the form, so their own
            // stringHolder and drawArea are not applied.
            if (mainForm == null)
            {
                mainForm = new ApiSpecificForm(stringHolder);
                drawArea.Controls.Add(mainForm);
            }
            // Passes the node to the form, which connects to the aspect at the node's root.
            mainForm.Show(nodeToShow);   
        }
        //---------------------------------------------------------------------------
        public override void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            // Does nothing before the first Show, when no form exists yet.
            if (mainForm != null)
            {
                mainForm.Hide(nodeToHide);
            }
        }
        //---------------------------------------------------------------------------
        public override void SetDefaults(IDBTreeNodeLeaf n)
        {
            // Does nothing without a form. The node argument is not passed on, because the form
            // uses its current settings.
            if (mainForm != null)
            {
                mainForm.SetDefaults();
            }
        }
        //---------------------------------------------------------------------------
        #endregion
        //---------------------------------------------------------------------------
    }
}
//---------------------------------------------------------------------------
