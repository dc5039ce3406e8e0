/*
 * Connects dashboard tree navigation to a single OverlayForm. Show creates the form on first use,
 * adds it to the panel of whichever controller instance gets there first, and then passes the tree
 * leaves on to it. Because ovForm is static, all controller instances share one form until
 * Cleanup_DB destroys it and clears the field. The next Show after that builds a fresh form.
 */
namespace VELVIVEX.CLI.Aspect.VideoOverlay.Graphics.Dashboard
{
    using System.Windows.Forms;

    using VELVIVEX.CLI.Component.Dashboard.Shared;

    public class DB_OverlayController :  DBControls
    {
        /// <summary>
        /// Shared by every instance of this controller. Hide and SetDefaults expect a Show call to
        /// have created it first, since it is only created there.
        /// </summary>
        private static OverlayForm ovForm;
        private readonly Panel drawArea;
        private readonly IDBAspect iDBAspect;

        public DB_OverlayController(string name, Panel drawArea, IDBAspect iDBAspect)
            : base(name)
        {
            this.drawArea = drawArea;
            this.iDBAspect = iDBAspect;
        }

        public override void Show(IDBTreeNodeLeaf nodeToShow)
        {
            if (ovForm == null)
            {
                ovForm = new OverlayForm(iDBAspect);
                drawArea.Controls.Add(ovForm);
            }

            ovForm.Show(nodeToShow);
        }

        public override void Show(IDBTreeNodeLeaf nodeToShow, IDBTreeNodeLeaf nodeToHide)
        {
            if (ovForm == null)
            {
                ovForm = new OverlayForm(iDBAspect);
                drawArea.Controls.Add(ovForm);
            }

            ovForm.Show(nodeToShow, nodeToHide);
        }

        public override void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            ovForm.Hide(nodeToHide);
        }

        public override void Hide(IDBTreeNodeLeaf nodeToHide, IDBTreeNodeLeaf nodeToShow)
        {
            ovForm.Hide(nodeToHide, nodeToShow);
        }

        public override void SetDefaults(IDBTreeNodeLeaf nodeToDefault)
        {
            ovForm.SetDefaults();
        }

        public void Destroy_DB() 
        { 
        }

        internal static void Cleanup_DB()
        {
            if (ovForm != null)
            {
                ovForm.Destroy();
            }

            ovForm = null;
        }
    }
}
