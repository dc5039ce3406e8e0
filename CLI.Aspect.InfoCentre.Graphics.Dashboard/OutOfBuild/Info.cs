namespace VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Dashboard
{
    /// <summary>
    /// Small private class that simply holds items
    /// that we add to infocenters.
    /// </summary>
    internal sealed class Info
    {
        /// <summary>
        /// Both fields are plain references with no null or empty check, so an Info can hold null
        /// for either part and callers reading them must allow for that.
        /// </summary>
        private string Label;
        private string Value;
        /// <summary>
        /// Constructor that simply takes a string,string
        /// </summary>
        public Info(string label_, string value_)
        {
            // Stored as given, without copying or trimming.
            Label = label_;
            Value = value_;
        }
        /// <summary>
        /// Get/set accessor for the Label
        /// </summary>
        public string itemLabel
        {
            get { return Label; }
            set { Label = value; }
        }
        /// <summary>
        /// Get/set accessor for the Value
        /// </summary>
        public string itemValue
        {
            get { return Value; }
            set { Value = value; }
        }
    }
}
