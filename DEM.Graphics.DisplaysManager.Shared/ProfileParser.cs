/*
 * Splits a profile string on one separator (semicolon, colon or comma) and returns the non-empty
 * pieces in the caller's list. Each public parse method clears that list, has
 * UpdateMultiProperties write the shared multiProperties field, then copies the pieces across, so
 * every call overwrites both.
 */
using System;
using System.Collections;


namespace VELVIVEX.DEM.Graphics.DisplaysManager.Shared
{
    public sealed class ProfileParser
    {
        private const string semiColon = ";";
        private const string Colon = ":";
        private const string comma = ",";
        /// <summary>
        /// Result of the latest split; each parse method reads it straight after
        /// UpdateMultiProperties writes it.
        /// </summary>
        private string[] multiProperties;

        public ProfileParser()
        {
        }


        //
        // Parse ";"
        //
        public void parseSemiColon( string aspectLongName, ref ArrayList stringList )
        {
            stringList.Clear();

            UpdateMultiProperties( semiColon, aspectLongName );
            foreach (string s in multiProperties)
            {
                // Empty pieces are dropped, so "a;;b;" yields just "a" and "b", and an empty input
                // yields an empty list.
                if(!s.Equals(""))
                {
                    stringList.Add( s );
                }
            }
        }
        
        //
        // Parse ":"
        //
        public void parseColon( string aspectLongName, ref ArrayList stringList )
        {
            stringList.Clear();

            UpdateMultiProperties( Colon, aspectLongName );
            foreach (string s in multiProperties)
            {
                if(!s.Equals(""))
                {
                    stringList.Add( s );
                }
            }
        }

        //
        // Parse ","
        //
        public void parseComma( string aspectLongName, ref ArrayList stringList )
        {
            stringList.Clear();

            UpdateMultiProperties( comma, aspectLongName );
            foreach (string s in multiProperties)
            {
                if(!s.Equals(""))
                {
                    stringList.Add( s );
                }
            }
        }

        private void UpdateMultiProperties( string parseString, string aspectLongName )
        {
            char[] cc = parseString.ToCharArray();
            int index = 0;
            while(true)
            {            
                // Splits with a growing maximum piece count until that count exceeds the pieces
                // returned, which leaves the full split. For "a;b;c": count 2 gives "a" and "b;c",
                // 3 gives all three, and at 4 the loop returns. A null input throws
                // NullReferenceException here.
                multiProperties = aspectLongName.Split(cc, index);
                if (index > multiProperties.Length)
                    return;
                index++;
            }
        }
    }

}
