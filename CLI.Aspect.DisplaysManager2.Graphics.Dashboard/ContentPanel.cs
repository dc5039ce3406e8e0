using System.Windows.Forms;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    /// <summary>
    /// ContentPanel
    /// </summary>
    internal class ContentPanel : System.Windows.Forms.Panel
    {
        /// <summary>
        /// The single child control. It is kept in step by OnControlAdded and OnControlRemoved, not
        /// by the Canvas setter.
        /// </summary>
        private Control Canvas_;

        public Control Canvas
	    {
            get
            {
                return Canvas_;
            }
            set
            {
                // Adding a control while a canvas is already shown is reported as an error.
                this.Controls.Add(value);
            }
	    }

        /// <summary>
        /// Constructor
        /// </summary>
        public ContentPanel()
            : base()
        {            
            this.Canvas_ = null;            
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="canvas"></param>
	    public ContentPanel(Control canvas)
	    {
            this.Controls.Add(canvas);
	    }

        /// <summary>
        /// swap currently shipped canvas with a new canvas
        /// </summary>
        /// <param name="newCanvas">new canvas to be displayed</param>
        /// <returns>old canvas</returns>
        public Control ShowCanvas(Control newCanvas)
        {
            Control oldCanvas = null;

            this.SuspendLayout();

            if (this.Canvas_ != null)
            {
                this.Canvas_.SuspendLayout();
                oldCanvas = this.Canvas_;
                // The old canvas must leave before the new one is added, because OnControlAdded
                // accepts only one child.
                this.Controls.Remove(this.Canvas_);
            }

            this.Controls.Add(newCanvas);

            if (this.Canvas_ != null)
            {
                this.Canvas_.ResumeLayout();
            }

            this.ResumeLayout();

            // Null when the panel was empty. The removed canvas is not disposed; the caller owns
            // it.
            return oldCanvas;
        }

        /// <summary>
        /// override the basic Controls.Add() method
        /// </summary>
        /// <param name="e">control event arguments</param>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            // This runs after the control has joined Controls, so a count of 1 means it is the
            // only child.
            if (this.Controls.Count == 1)
            {
                this.Canvas_ = e.Control;
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("No more that one control allowed.");
            }
        }

        /// <summary>
        /// override the basic Controls.Remove() method
        /// </summary>
        /// <param name="e">control event arguments</param>
        protected override void OnControlRemoved(ControlEventArgs e)
        {
            // With at most one child, any removal leaves the panel empty.
            this.Canvas_ = null;
        }

    }//Content Panel Class
}
