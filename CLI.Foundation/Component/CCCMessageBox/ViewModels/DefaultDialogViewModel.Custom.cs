using System.Collections.Generic;
using System.Windows.Documents;

namespace VELVIVEX.CLI.Component.CCCMessageBox.ViewModels
{
    public partial class DefaultDialogViewModel
    {
        /// <summary>
        /// Text and links shown after the caption text, in the order added.
        /// </summary>
        public List<Inline> DialogCaptionCustomText
        {
            get { return DialogCaptionCustomText_; }
        }

        private readonly List<Inline> DialogCaptionCustomText_ = new List<Inline>();
    }
}
