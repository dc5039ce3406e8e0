/*
 * Holds a pair of error counters, single-bit (SEC) and double-bit (DED), and converts them to and
 * from a text form with one "name=value" line per counter. ToString writes that form and TryParse
 * reads it back, so a value survives a round trip. Equals and the == and != operators compare both
 * counters. CloneInfo and the copy constructor overwrite both counters from another instance.
 */
using System;
using System.Text;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.ECC.Graphics.Shared
{
    [Serializable]
    public struct ECCStatistics
    {
        /// <summary>
        /// Both names contain a space, and TryParse strips spaces from the input and from these
        /// names before comparing keys, so "SEC Count=5" and "SECCount = 5" match alike.
        /// </summary>
        private static readonly string strSEC = "SEC Count"; // Single bit error count
        private static readonly string strDED = "DED Count"; // Double bit error count
        private static readonly char Seperator = '=';

        public int SEC_Count;
        public int DED_Count;

        public ECCStatistics( int secCount, int dedCount )
        {
            this.SEC_Count = secCount;
            this.DED_Count = dedCount;
        }

        public ECCStatistics( ECCStatistics Data )
        {
            this.SEC_Count = Data.SEC_Count;
            this.DED_Count = Data.DED_Count;
        }

        public void CloneInfo( ECCStatistics Data )
        {
            this.SEC_Count = Data.SEC_Count;
            this.DED_Count = Data.DED_Count;
        }

        public override bool Equals( object obj )
        {
            // Only a boxed ECCStatistics can match, so a boxed Value_ECCStatistics or any other
            // type gives false.
            if ( obj == null || ( obj.GetType() != typeof( ECCStatistics ) ) )
                return false;

            ECCStatistics objectToCompare = ( ECCStatistics ) obj;

            return ( this.SEC_Count == objectToCompare.SEC_Count &&
                   this.DED_Count == objectToCompare.DED_Count );
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // With counts 5 and 2 the result is "SEC Count=5" and "DED Count=2", each ended by
            // Environment.NewLine.
            sb.AppendFormat( "{0}{1}", strSEC, Seperator );
            sb.AppendLine( SEC_Count.ToString() );
            sb.AppendFormat( "{0}{1}", strDED, Seperator );
            sb.AppendLine( DED_Count.ToString() );
            return sb.ToString();
        }

        public static bool TryParse( string s, out ECCStatistics result )
        {
            bool status = false;
            result = new ECCStatistics();
            try
            {
                // Splitting on '\n' leaves a trailing '\r' on each value when lines end in "\r\n".
                // Int32.TryParse accepts trailing white space, so "5\r" still reads as 5.
                string[] tokens = s.Replace(" ", String.Empty).Split( '\n' );

                foreach ( string nameValuePair in tokens )
                {
                    string[] keyValue = nameValuePair.Split( Seperator );

                    // Lines without exactly one '=' are skipped. Each matching key overwrites
                    // status, so the result reflects the last counter read, and a counter that is
                    // absent stays 0.
                    if ( keyValue.Length == 2 )
                    {
                        if ( keyValue[ 0 ].Equals( strSEC.Replace( " ", String.Empty ) ) )
                            status = Int32.TryParse( keyValue[ 1 ], out result.SEC_Count );
                        else if ( keyValue[ 0 ].Equals( strDED.Replace( " ", String.Empty ) ) )
                            status = Int32.TryParse( keyValue[ 1 ], out result.DED_Count );

                        // A key that matches neither name leaves status unchanged, so if no
                        // counter has been read yet, the loop stops at that line and false is
                        // returned.
                        if ( !status )
                            break;
                    }
                }
            }
            catch ( ArgumentException ex )
            {
                LogMessages.Exception( ex, "Error splitting ECCStatistics string: " + s );
                status = false;
            }
            catch ( FormatException ex )
            {
                LogMessages.Exception( ex, "Error parsing value in ECCStatistics string: " + s );
                status = false;
            }
            catch ( OverflowException ex )
            {
                LogMessages.Exception( ex, "Error parsing value in ECCStatistics string: " + s );
                status = false;
            }

            return status;
        }

        public static bool operator ==( ECCStatistics Obj1, ECCStatistics Obj2 )
        {
            return ( Obj1.Equals( Obj2 ) );
        }

        public static bool operator !=( ECCStatistics Obj1, ECCStatistics Obj2 )
        {
            return ( !Obj1.Equals( Obj2 ) );
        }
    };
}
