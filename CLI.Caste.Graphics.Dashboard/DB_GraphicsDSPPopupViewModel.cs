/*
 * Holds the bindable state of a popup: whether it is open, its width, its vertical and horizontal
 * offsets, and a content object. Every setter stores the value and then calls OnPropertyChanged
 * with the property's own name. There is no equality check, so assigning an unchanged value still
 * makes the call.
 */
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

using System;
using System.Windows;
using Microsoft.Win32;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard
{
    public sealed class DB_GraphicsDSPPopupViewModel : DBSelectorViewModel
    {
        #region vars
        /// <summary>
        /// Typed as Object, so content of any type may be assigned; nothing in this class
        /// constrains it.
        /// </summary>
        private Object DisplaySelectorPaletteContent_;
        private Boolean IsOpen_;
        private int VerticalOffset_;
        private int HorizontalOffset_;
        private int DSPPopupWidth_;
        #endregion

        #region accessors
        public int DSPPopupWidth
        {
            get { return DSPPopupWidth_; }
            set
            {
                DSPPopupWidth_ = value;
                OnPropertyChanged("DSPPopupWidth");
            }
        }
        public int VerticalOffset
        {
            get { return VerticalOffset_; }
            set
            {
                VerticalOffset_ = value;
                OnPropertyChanged("VerticalOffset");
            }
        }

        public int HorizontalOffset
        {
            get { return HorizontalOffset_; }
            set
            {
                HorizontalOffset_ = value;
                OnPropertyChanged("HorizontalOffset");
            }
        }

        public Boolean IsOpen
        {
            get { return IsOpen_; }
            set
            {
                // The field is written before the notification, so anything reacting to it reads
                // the new value.
                IsOpen_ = value;
                OnPropertyChanged("IsOpen");
            }
        }

        public Object DisplaySelectorPaletteContent
        {
            get { return DisplaySelectorPaletteContent_; }
            set
            {
                DisplaySelectorPaletteContent_ = value;
                OnPropertyChanged("DisplaySelectorPaletteContent");
            }
        }
        #endregion
        public DB_GraphicsDSPPopupViewModel(string name) : base(name) { }
    }
}
