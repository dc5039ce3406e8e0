/*
 * Holds one row of the information list: a label for the left column, a value for the right and an
 * ItemType that the form uses to bold headlines or add a blank row before a new group. The
 * two-argument constructor defaults the type to ItemNormal.
 */
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Dashboard
{    
    internal sealed class OneInfoItem
    {
        private string label;	 // value for the left column
        private string value;	 // value for the right column
        private ItemType type;   // effects this item's appearance

        public OneInfoItem(string label_, string value_)
        {   
            label = label_;
            value = value_;
            type = ItemType.ItemNormal;
        }

        public OneInfoItem(string label_, string value_, ItemType type_)
        {
            label = label_;
            value = value_;
            type = type_;
        }

        public string itemLabel
        {
            get { return label; }
            set { label = value; }
        }

        public string itemValue
        {
            get
            {
                return value;
            }
            set
            {
                // Inside a setter, the keyword value shadows the field, so this.value is needed to
                // assign the field.
                this.value = value;
            }
        }

        public ItemType itemType
        {
            get { return type; }
            set { type = value; }
        }
    }   
} // end of namespace
