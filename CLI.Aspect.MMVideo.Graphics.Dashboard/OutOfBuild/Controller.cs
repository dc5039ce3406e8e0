using System;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard;
using VELVIVEX.ResourceManagement.Foundation.Private;


namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    /// <summary>
    /// This is the base class for two sub classes - MouseController and KeyboardController
    /// </summary>
    abstract class Controller
    {
        protected Model _model;

        //To fire events occurred in PreviewForm
        protected DeinterlacingForm diForm;
        internal AdjusmentsForm adForm;
        //OTM Settings Form to fire events occuring in OTM settings form
        internal OTMSettingsForm otmForm;

        //Define the forms for Advanced Tabs
        internal DeinterlacingFormAdv diFormAdv;
        internal AdjustmentsFormAdv adFormAdv;

        /// <summary>
        /// Starts as true for every new controller.
        /// </summary>
        internal bool isTrackbarEventEnabled = true;

        /// <summary>
        /// sMMVideo is passed by ref so an override can replace the caller's settings object, not
        /// just change it. Each subclass decides which EventArgs type it accepts.
        /// </summary>
        abstract internal void handleEvent(object sender, EventArgs i_event, ref VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared.SMMVideo sMMVideo);


        internal Model CurrentModel
        {
            get { return _model; }
            set { _model = value; }
        }

        /// <summary>
        /// The form properties are write-only; subclasses read the fields directly, which stay null
        /// until the matching setter is called.
        /// </summary>
        internal DeinterlacingForm CurrentPreviewForm
        {
            set { diForm = value; }
        }
        // Deinterlacing for Advanced Tab
        internal DeinterlacingFormAdv DIAdvForm
        {
            set { diFormAdv = value; }
        }

        internal AdjusmentsForm Adjustments
        {
            set { adForm = value; }
        }
        //Video Adjustment for Advanced Tab
        internal AdjustmentsFormAdv AdjustmentsAdv
        {
            set { adFormAdv = value; }
        }

        internal OTMSettingsForm OTMForm
        {
            set { otmForm = value; }
        }
        
    }

    /// <summary>
    /// This class will handle mouse related events
    /// </summary>
    class MouseController : Controller
    {
        
        internal override void handleEvent(object sender, EventArgs i_event, ref VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared.SMMVideo sMMVideo)
        {
            // The cast assumes every event routed here carries MouseEventArgs; any other EventArgs
            // type throws InvalidCastException.
            switch (((MouseEventArgs)i_event).Button)
            {
                case MouseButtons.Right:
                    break;
                case MouseButtons.Left:
                    break;
                default:
                    break;
            }
        }
    }
    /// <summary>
    /// This class will handle keyboard related events
    /// </summary>
    class KeyboardController : Controller
    {
        internal override void handleEvent(object sender, EventArgs i_event, ref VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared.SMMVideo sMMVideo)
        {
        }
    }
}
