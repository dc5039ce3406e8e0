namespace VELVIVEX.CLI.AIB.TutorialOverDrive3.Tutorial.Dashboard
{
    using System.Windows.Forms;

    using VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Shared;
    using VELVIVEX.CLI.Component.Client.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

    using VELVIVEX.LOG.Foundation;

    /// <summary>
    /// This class presents usage-defined code that extends the built-in abilities
    /// of its parent class: <c>DBControls</c>.
    /// </summary>
    internal sealed class DB_TutorialOverDrive3AdvControl : DBControls
    {
        private StringHolder StringHolder = null;
        private Panel DrawArea = null;
        private IDBAspect _IDBAspect = null;
        /// <summary>
        /// MainForm is static, so every instance of this control shares one view; only the first
        /// Show creates it, and the panel that instance was given becomes its parent.
        /// </summary>
        private static GUI_Adv MainForm = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="DB_TutorialOverDrive3AdvControl"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        internal DB_TutorialOverDrive3AdvControl(string name) : base(name)
        {
        }

        /// <summary>
        /// Initializes part of an instance of a DBControl.
        /// </summary>
        /// <param name="stringHolder">The string holder.</param>
        /// <param name="drawArea">The draw area.</param>
        /// <param name="iDBAspect">The i DB aspect.</param>
        internal void Initialize_DB(
        StringHolder stringHolder,
        System.Windows.Forms.Panel drawArea,
        VELVIVEX.CLI.Component.Dashboard.Shared.IDBAspect iDBAspect)
        {
            // Each missing argument is reported and thrown before any field is assigned, so a
            // failed call leaves earlier values in place.
            if (null == stringHolder) LogMessages.ReportNullArgumentAndThrowException("stringHolder");
            if (null == drawArea    ) LogMessages.ReportNullArgumentAndThrowException("drawArea");
            if (null == iDBAspect   ) LogMessages.ReportNullArgumentAndThrowException("iDBAspect");

            this.StringHolder = stringHolder;
            this.DrawArea     = drawArea;
            this._IDBAspect   = iDBAspect;
        }

        /// <summary>
        /// Destroy_s the DB.
        /// </summary>
        public void Destroy_DB()
        {
            // Only this instance's references are dropped; the shared view stays alive and
            // parented until Cleanup_DB runs.
            this.StringHolder = null;
            this.DrawArea     = null;
            this._IDBAspect   = null;
        }

        /// <summary>
        /// Cleanup_s the DB.
        /// </summary>
        internal static void Cleanup_DB()
        {
            if (null != MainForm)
            {
                // Disposing first and then clearing the field lets a later Show build a fresh view
                // instead of using a disposed one.
                MainForm.Dispose();
                MainForm = null;
            }
        }

        /// <summary>
        /// Shows the main form using StringHolder
        /// <para>If it is not currently visible, it is placed into view. If the form does not currently exist, it is created as well.</para>
        /// </summary>
        /// <param name="nodeToShow">The node to show.</param>
        public override void Show(IDBTreeNodeLeaf nodeToShow)
        {
            // The view is created and added to the panel once; later calls reuse it, so the draw
            // area never holds more than one copy.
            if (null == MainForm)
            {                                        
                // StringHolder and DrawArea must already be set by Initialize_DB; calling Show
                // before it, or after Destroy_DB, leaves them null and fails here.
                MainForm = new GUI_Adv(this.StringHolder);
                this.DrawArea.Controls.Add(MainForm);
            }      

            MainForm.Show(nodeToShow);
        }
                
        /// <summary>
        /// Hides the main form.
        /// </summary>
        /// <param name="nodeToHide">The node to hide.</param>
        public override void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            // Hide and reset do nothing before the first Show, since no view exists yet.
            if (null != MainForm)
                MainForm.Hide(nodeToHide);
        }
                
        /// <summary>
        /// Sets the defaults.
        /// </summary>
        /// <param name="n">The n.</param>
        public override void SetDefaults(IDBTreeNodeLeaf n)
        {
            if (null != MainForm)
                MainForm.SetDefaults();
        }
    }
}
