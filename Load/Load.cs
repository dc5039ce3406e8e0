/*
 * Applies the profile named by the first command-line argument through the object obtained as
 * ProfileManager, and logs any exception rather than letting it escape.
 */
using System;

namespace VELVIVEX.Load
{
    /// <summary>
    ///    <para>A pass-through executable that loads an application profile.</para>
    /// </summary>
    /// <remarks>
    ///   Send the profile name on the command-line.
    /// </remarks>
    class Load
    {
        [STAThread]
        static void Main(string[] args)
        {
            System.Threading.Thread.CurrentThread.Name = "Main";
            try
            {
                // Runs even when no argument is given.
                LOG.Foundation.Services.DefaultDomainInitialize(false, "Load", LOG.Foundation.ShellType.Load);
                if (args.Length > 0)
                {
                    APM.Foundation.IPM profileManager = LOG.Foundation.Services.ConnectToObject("ProfileManager") as APM.Foundation.IPM;                                    
                    // A failed lookup or an object of the wrong type skips the profile without any
                    // error.
                    if (profileManager != null)
                    {
                        // Only the surrounding double quotes are stripped, so "Sales" becomes
                        // Sales, and any extra arguments are ignored.
                        string profile = args[0].Trim(new char[1] { '"' });
                        profileManager.ApplyProfile(profile);
                    }
               }
            }
            catch (Exception e)
            {
                LOG.Foundation.Services.Exception(e);
            }
        }
    }
}
