namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
using System;

    /// <summary>
    /// Delay values per channel 
    /// these are all supported by the PRIRETIA reference design
    /// </summary>
    [Serializable]
    public struct ChannelDelayConfig
    {
        /// <summary>
        /// 
        /// The corresponing sample rate for atomic timing
        /// </summary>
        private int EndpointSampleRate_;

        /// <summary>
        /// 
        /// value is in uSeconds*
        /// </summary>
        private int DelayChannel_L_;

        /// <summary>
        /// 
        /// value is in uSeconds*
        /// </summary>
        private int DelayChannel_R_;

        /// <summary>
        /// 
        /// value is in uSeconds*
        /// </summary>
        private int DelayChannel_C_;

        /// <summary>
        /// 
        /// value is in uSeconds*
        /// </summary>
        private int DelayChannel_Sub_;

        /// <summary>
        /// 
        /// value is in uSeconds*
        /// </summary>
        private int DelayChannel_RL_;

        /// <summary>
        /// 
        /// value is in uSeconds*
        /// </summary>
        private int DelayChannel_RR_;

        /// <summary>
        /// 
        /// value is in uSeconds*
        /// </summary>
        private int DelayChannel_SL_;

        /// <summary>
        /// 
        /// value is in uSeconds*
        /// </summary>
        private int DelayChannel_SR_;

        /// <summary>
        /// 
        /// The corresponing sample rate for atomic timing
        /// </summary>
        public int EndpointSampleRate
        { get { return EndpointSampleRate_; } set { EndpointSampleRate_ = value; } }

        /// <summary>
        /// 
        /// value is in uSeconds*
        /// </summary>
        public int DelayChannel_L
        { get { return DelayChannel_L_; } set { DelayChannel_L_ = value; } }

        /// <summary>
        /// 
        /// value is in uSeconds*
        /// </summary>
        public int DelayChannel_R
        { get { return DelayChannel_R_; } set { DelayChannel_R_ = value; } }

        /// <summary>
        /// 
        /// value is in uSeconds*
        /// </summary>
        public int DelayChannel_C
        { get { return DelayChannel_C_; } set { DelayChannel_C_ = value; } }

        /// <summary>
        /// 
        /// value is in uSeconds*
        /// </summary>
        public int DelayChannel_Sub
        { get { return DelayChannel_Sub_; } set { DelayChannel_Sub_ = value; } }

        /// <summary>
        /// 
        /// value is in uSeconds*
        /// </summary>
        public int DelayChannel_RL
        { get { return DelayChannel_RL_; } set { DelayChannel_RL_ = value; } }

        /// <summary>
        /// 
        /// value is in uSeconds*
        /// </summary>
        public int DelayChannel_RR
        { get { return DelayChannel_RR_; } set { DelayChannel_RR_ = value; } }

        /// <summary>
        /// 
        /// value is in uSeconds*
        /// </summary>
        public int DelayChannel_SL
        { get { return DelayChannel_SL_; } set { DelayChannel_SL_ = value; } }

        /// <summary>
        /// 
        /// value is in uSeconds*
        /// </summary>
        public int DelayChannel_SR
        { get { return DelayChannel_SR_; } set { DelayChannel_SR_ = value; } }

        /// <summary>
        /// Copies field by field from the input's public properties. Every field is an int, so the
        /// new struct shares nothing with the input.
        /// </summary>
        public ChannelDelayConfig(ChannelDelayConfig input)
        {
            // set copy
            EndpointSampleRate_ = input.EndpointSampleRate;
            DelayChannel_L_ = input.DelayChannel_L;
            DelayChannel_R_ = input.DelayChannel_R;
            DelayChannel_C_ = input.DelayChannel_C;
            DelayChannel_Sub_ = input.DelayChannel_Sub;
            DelayChannel_RL_ = input.DelayChannel_RL;
            DelayChannel_RR_ = input.DelayChannel_RR;
            DelayChannel_SL_ = input.DelayChannel_SL;
            DelayChannel_SR_ = input.DelayChannel_SR;
        }

        /// <summary>
        /// Compares all nine fields, the sample rate included. Two configs with the same delays but
        /// different sample rates are not equal.
        /// </summary>
        public Boolean Equals(ChannelDelayConfig other)
        {
            Boolean rc = false; // ref
            if (EndpointSampleRate == other.EndpointSampleRate
                && DelayChannel_L == other.DelayChannel_L
                && DelayChannel_R == other.DelayChannel_R
                && DelayChannel_C == other.DelayChannel_C
                && DelayChannel_Sub == other.DelayChannel_Sub
                && DelayChannel_RL == other.DelayChannel_RL
                && DelayChannel_RR == other.DelayChannel_RR
                && DelayChannel_SL == other.DelayChannel_SL
                && DelayChannel_SR == other.DelayChannel_SR)
            { rc = true; }
            return rc;
        }

        public override Boolean Equals(Object other)
        {
            Boolean rc = false; // ref
            // A boxed ChannelDelayConfig passes the type check. Null and any other type give
            // false, and the cast cannot throw.
            if (other != null && GetType() == other.GetType())
            {
                ChannelDelayConfig casted = (ChannelDelayConfig)other;
                rc = Equals(casted);
            }
            return rc;
        }

        public override int GetHashCode()
        {
            // The hash is the product of the fields, so any zero field makes it 0. Unchecked int
            // multiplication wraps around on overflow, which is harmless for a hash. Equal configs
            // still hash equally, because the hash reads only fields that Equals compares.
            return EndpointSampleRate * DelayChannel_L * DelayChannel_R * DelayChannel_C * DelayChannel_Sub * DelayChannel_SL * DelayChannel_RR * DelayChannel_SL * DelayChannel_RR;
        }

        /// <summary>
        /// Parses text in the form "Name=Value", one pair per line. All spaces are stripped first,
        /// so "DelayChannel_L = 120" reads as L = 120. Unknown names and lines without exactly one
        /// '=' are skipped. Fields that do not appear stay 0.
        /// </summary>
        public static Boolean TryParse(String s, out ChannelDelayConfig result)
        {
            // The out value is a zeroed struct even when parsing fails, so callers always receive
            // a defined result.
            result = new ChannelDelayConfig();
            try
            {
                // Replace name/value delimiters and split
                String[] lines = s.Replace(" ", String.Empty).Split('\n');

                // Get each name/value pair
                foreach (String line in lines)
                {
                    // Replace delimiters and split
                    var contents = line.Replace(" ", String.Empty).Split('=');

                    // Should be name/value pair
                    if (contents.Length == 2)
                    {
                        // Names are matched case-sensitively and must be the exact property names.
                        switch (contents[0])
                        {
                            // Int32.TryParse writes 0 into the field when the value is not a valid
                            // number or out of range, and the method still returns true. So
                            // "DelayChannel_L=abc" yields L = 0, not a failure.
                            case "EndpointSampleRate": { Int32.TryParse(contents[1], out result.EndpointSampleRate_); break; }
                            case "DelayChannel_L": { Int32.TryParse(contents[1], out result.DelayChannel_L_); break; }
                            case "DelayChannel_R": { Int32.TryParse(contents[1], out result.DelayChannel_R_); break; }
                            case "DelayChannel_C": { Int32.TryParse(contents[1], out result.DelayChannel_C_); break; }
                            case "DelayChannel_Sub": { Int32.TryParse(contents[1], out result.DelayChannel_Sub_); break; }
                            case "DelayChannel_RL": { Int32.TryParse(contents[1], out result.DelayChannel_RL_); break; }
                            case "DelayChannel_RR": { Int32.TryParse(contents[1], out result.DelayChannel_RR_); break; }
                            case "DelayChannel_SL": { Int32.TryParse(contents[1], out result.DelayChannel_SL_); break; }
                            case "DelayChannel_SR": { Int32.TryParse(contents[1], out result.DelayChannel_SR_); break; }
                            default: { /* ignore */ break; }
                        }
                    }
                }
                // Returns true for any non-null input, including an empty string. The only failure
                // path seen in practice is a null s, which throws on Replace.
                return true;
            }
            catch (NullReferenceException ex)
            {
                // Only the null case logs without echoing the input, because there is no string to
                // include.
                VELVIVEX.LOG.Foundation.LogMessages.Exception(ex, "Error in ChannelDelayConfig - cannot parse null string");
                return false;
            }
            catch (ArgumentException ex)
            {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(ex, "Error splitting ChannelDelayConfig string: " + s);
                return false;
            }
            catch (FormatException ex)
            {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(ex, "Error parsing Int in ChannelDelayConfig string: " + s);
                return false;
            }
            catch (OverflowException ex)
            {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(ex, "Error parsing Int in ChannelDelayConfig string: " + s);
                return false;
            }
        }
    }
}
