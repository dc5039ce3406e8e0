/*
 * Mutable holder for one label, value and display type; PrivateInitialize implementations create
 * these through AddInfoItem, and GetInfoItems returns them.
 */
namespace VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Wizard
{
    /// <summary>
    /// Contains information for a single info centre line. 
    /// </summary>
    internal sealed class OneInfoItem
    {
        private string _label;
        private string _value;
        private ItemType _type;

        /// <summary>
        /// The parameters share the fields' names, so this. is needed; the display type defaults to
        /// ItemNormal.
        /// </summary>
        public OneInfoItem(string _label, string _value)
        {
            this._label = _label;
            this._value = _value;
            _type = ItemType.ItemNormal;
        }

        public OneInfoItem(string label_, string value_, ItemType type_)
        {
            _label = label_;
            _value = value_;
            _type = type_;
        }

        public string itemLabel
        {
            get
            {
                return _label;
            }
            set
            {
                _label = value;
            }
        }

        public string itemValue
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        /// <summary>
        /// Writable after creation, so a line can be reclassified without building a new item.
        /// </summary>
        public ItemType itemType
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }
    }
}
