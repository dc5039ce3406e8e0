/*
 * Carries the three references a DB_DisplaysOptionsControl needs: the aspect, the panel its form
 * is added to, and a StringHolder. The fields start null and are assigned directly by whoever
 * builds the object before passing it on.
 */
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DisplaysOptions.Graphics.Shared;

using VELVIVEX.CLI.Component.Dashboard.Shared;



namespace VELVIVEX.CLI.Aspect.DisplaysOptions.Graphics.Dashboard
{
   sealed class DB_DisplaysOptionsControlArgs
   {
      #region Fields

      internal VELVIVEX.CLI.Component.Dashboard.Shared.IDBAspect          IDBAspect_;
      internal System.Windows.Forms.Panel                                DrawArea_;
      internal StringHolder                                              StringHolder_;

      #endregion


      #region Constructors

      internal
      DB_DisplaysOptionsControlArgs()
      {
         StringHolder_                      = null;
         DrawArea_                          = null;
         IDBAspect_                         = null;         
      }

      #endregion

      #region Methods
      
      internal bool AreFieldsNull()
      { 
         // True when any one of the three fields is still null; the control's constructor rejects
         // such an object.
         return ( ( IDBAspect_    == null ) ||
                  ( DrawArea_     == null ) ||
                  ( null          == StringHolder_ ) );
      }
      #endregion
   }
}
