namespace VELVIVEX.LOG.Foundation
{
    #region Using Directives
    using IO = System.IO;
    using Environment = System.Environment;
    #endregion

    /// <summary>
    /// Helps to locate Directories in Windows 7.
    /// </summary>
    public class AppData
    {
        #region Variables

        /// <summary>
        /// Global variable for ACE Path.
        /// </summary>
        string ACEPath;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor for this class.
        /// </summary>
        public AppData()
        {
            try
            {
                //get AppData path
                string programData = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                // The trailing backslash is required: DoesFileExist appends fileName directly, so
                // "C:\Users\x\AppData\Roaming" becomes "...\PRIRETIA\ACE\" and "a.xml" resolves to
                // "...\PRIRETIA\ACE\a.xml".
                ACEPath = programData.ToString() + @"\PRIRETIA\ACE" + @"\";

                //check to see if directory exists
                if (!IO.Directory.Exists(ACEPath))
                {
                    //if not, then create the path.
                    IO.Directory.CreateDirectory(ACEPath);
                }
            }
            catch(System.Exception Ex)
            {
                //Log
                Services.Exception(Ex);
                // Rethrown after logging so a caller never gets an AppData whose folder was not
                // set up; "throw Ex" resets the stack trace to this line.
                throw Ex;
            }
        }

        #endregion

        #region Functions

        /// <summary>
        /// returns the ACEPath as a string.
        /// </summary>
        /// <returns>string</returns>
        public string GetPath()
        {
            // Always ends with a backslash, so callers can append a file name directly.
            return ACEPath;
        }

        /// <summary>
        /// returns true if file exists in the ACEPath.
        /// </summary>
        /// <param name="fileName">string to check if file exists.</param>
        /// <returns>bool</returns>
        public bool DoesFileExist(string fileName)
        {
            //assume no
            bool check = false;

            // Any exception from File.Exists is logged and swallowed, so a failure reads the same
            // as a missing file.
            try
            {
                //check to see if file exists
                if (IO.File.Exists(ACEPath + fileName))
                {
                    check = true;
                }
            }
            catch (System.Exception Ex)
            {
                //Log
                Services.Exception(Ex);
            }

            return check;
        }

        #endregion
    }
}
