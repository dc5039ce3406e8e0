/*
 * Holds one row for a list of information items: a label, a value, an item type and a string ID.
 * The four-argument constructor sets the type from its caller. The three-argument constructor
 * always sets the type to ItemNormal. Each property reads or writes its backing field directly,
 * with no validation, null checks or change notification.
 */
using System.Collections.Generic;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.Localization.Foundation;

namespace VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Dashboard
{
    ///*****************************************************************************
    /// <summary>
    /// An Item to be used in One Info Items List control
    /// </summary>
    ///*****************************************************************************
    internal sealed class OneInfoItem
    {
        #region Constructors
        ///*****************************************************************************
        public OneInfoItem(string label_, string value_, string stringID_)
        {
            label       = label_;
            value       = value_;
            stringID    = stringID_;

            // The type argument is omitted in this overload, so every item built with it is
            // treated as a normal item.
            type        = ItemType.ItemNormal;
        }
        ///*****************************************************************************
        public OneInfoItem(string label_, string value_, ItemType type_, string stringID_)
        {
            label       = label_;
            value       = value_;
            type        = type_;
            stringID    = stringID_;
        }
        #endregion

        #region Properties
        ///*****************************************************************************
        public string ItemLabel
        {
            get
            {
                return label;
            }

            set
            {
                label = value;
            }
        }
        ///*****************************************************************************
        public string ItemValue
        {
            get
            {
                // The getter has no implicit parameter, so here `value` refers to the field.
                return value;
            }

            set
            {
                // `this.` is needed because the setter's implicit parameter is also named `value`.
                // Without it, the parameter would be assigned to itself and the field would never
                // change.
                this.value = value;
            }
        }
        ///*****************************************************************************
        public ItemType ItemType
        {
            get
            {
                return type;
            }

            set
            {
                type = value;
            }
        }
        ///*****************************************************************************
        public string StringID
        {
            get
            {
                return stringID;
            }

            set
            {
                stringID = value;
            }
        }
        #endregion

        #region Private Members
        /// <summary>
        /// None of these fields is checked at construction or on set, so any of them can hold null.
        /// </summary>
        private string stringID;
        private string label;
        private string value;
        private ItemType type;
        #endregion
    }
}
