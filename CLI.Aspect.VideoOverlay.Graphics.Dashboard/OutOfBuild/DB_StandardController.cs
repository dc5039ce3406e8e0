/*
 * Connects dashboard tree navigation to a single StdViewForm. Show creates the form on first use,
 * adds it to the panel of whichever controller instance gets there first, and then passes the tree
 * leaves on to it. Because stForm is static, all controller instances share one form until
 * Cleanup_DB destroys it and clears the field. The next Show after that builds a fresh form.
 */
namespace VELVIVEX.CLI.Aspect.VideoOverlay.Graphics.Dashboard
{
    using System.Windows.Forms;

    using VELVIVEX.CLI.Component.Dashboard.Shared;

    public class DB_StandardController : DBControls
    {
        /// <summary>
        /// Shared by every instance of this controller. Hide and SetDefaults expect a Show call to
        /// have created it first, since it is only created there.
        /// </summary>
        private static StdViewForm stForm;
        private readonly Panel drawArea;
        private readonly IDBAspect iDBAspect;

        public DB_StandardController(string name, Panel drawArea, IDBAspect iDBAspect)
            : base(name)
        {
            this.drawArea = drawArea;
            this.iDBAspect = iDBAspect;
        }

        public override void Show(IDBTreeNodeLeaf nodeToShow)
        {
            if (stForm == null)
            {
                stForm = new StdViewForm(iDBAspect);
                drawArea.Controls.Add(stForm);
            }

            stForm.Show(nodeToShow);
        }

        public override void Show(IDBTreeNodeLeaf nodeToShow, IDBTreeNodeLeaf nodeToHide)
        {
            if (stForm == null)
            {
                stForm = new StdViewForm(iDBAspect);
                drawArea.Controls.Add(stForm);
            }

            stForm.Show(nodeToShow, nodeToHide);
        }

        public override void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            stForm.Hide(nodeToHide);
        }

        public override void Hide(IDBTreeNodeLeaf nodeToHide, IDBTreeNodeLeaf nodeToShow)
        {
            stForm.Hide(nodeToHide, nodeToShow);
        }

        public override void SetDefaults(IDBTreeNodeLeaf nodeToDefault)
        {
            stForm.SetDefaults();
        }

        public void Destroy_DB() { }

        internal static void Cleanup_DB()
        {
            if (stForm != null)
            {
                stForm.Destroy();
            }

            stForm = null;
        }
    }
}
