/*
 * Adds size limits, access to the window and custom buttons to the message box. MaxHeight and
 * MaxWidth pass straight through to the view model. Each custom button stores its id as the box's
 * return button before running its handler, and closes the window only when the handler returns
 * true.
 */
using System.Windows;
using VELVIVEX.CLI.Component.CCCMessageBox.DlgButtonCommands;
using VELVIVEX.CLI.Component.CCCMessageBox.ViewModels;

namespace VELVIVEX.CLI.Component.CCCMessageBox
{
    public partial class CCCMessageBox
    {
        public enum BUTTONID : long
        {
            BUTTON_OK = IDOK,
            BUTTON_ALTERNATE = CUSTOM
        }

        /// <summary>
        /// A custom button's action; the box closes only when it returns true.
        /// </summary>
        public delegate bool CustomButtonHandler();

        public int MaxHeight
        {
            get { return mainWindowViewModel_.MaxHeight; }
            set { mainWindowViewModel_.MaxHeight = value; }
        }

        public int MaxWidth
        {
            get { return mainWindowViewModel_.MaxWidth; }
            set { mainWindowViewModel_.MaxWidth = value; }
        }

        public Window Window
        {
            get { return mainWindowView_; }
        }

        /// <summary>
        /// Each call appends to DialogButtons, so buttons appear in the order they were added,
        /// after any already present.
        /// </summary>
        public void AddCustomButton(long ButtonID, string Label, CustomButtonHandler handler)
        {
            this.mainWindowViewModel_.DialogButtons.Add(new DlgButtonViewModel
                {
                    Label = Label,
                    ButtonID = ButtonID,
                    ButtonCommand = new DlgButtonCommand((obj) =>
                        {
                            // The id is stored even when the handler returns false, so
                            // ReturnButton_ holds the last custom button pressed while the box
                            // stays open.
                            this.ReturnButton_ = ButtonID;
                            if (handler())
                            {
                                // AllowClose is set before Close, so the view already sees it as
                                // true while the close runs.
                                this.mainWindowView_.AllowClose = true;
                                this.mainWindowView_.Close();
                            }
                        })
                });
        }
    }
}
