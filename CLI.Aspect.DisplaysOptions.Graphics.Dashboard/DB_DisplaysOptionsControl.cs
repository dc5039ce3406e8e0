/*
 * Lazily creates a DisplaysOptionsForm on the first Show, adds it to the args' draw-area panel,
 * and forwards Show, Hide and default-reset calls to it. The constructor validates the args, so
 * later methods use them without checks. Hide does nothing before the first Show.
 */
using System;

using VELVIVEX.LOG.Foundation;

using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using System.Windows.Forms;
using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysOptions.Graphics.Dashboard
{
   sealed class DB_DisplaysOptionsControl : DBControls
   {
      #region FIELDS

      private DB_DisplaysOptionsControlArgs  args;
      private DisplaysOptionsForm             displaysOptionsForm;

      #endregion

      #region CONSTRUCTORS

      internal
      DB_DisplaysOptionsControl( DB_DisplaysOptionsControlArgs  args_, 
                               string                        controlName_ )
         : base( controlName_ )
      {
         // A null args object, or one with any null field, is logged and rejected with
         // ArgumentNullException.
         if( args_ == null || args_.AreFieldsNull() ) 
         {
            LogMessages.LogError( "Null Parameters: " );
            throw new ArgumentNullException( "Null Parameters: " );
         }


         args    = args_;
      }

      #endregion


      #region METHODS

      public override 
      void 
      Show( IDBTreeNodeLeaf nodeToShow_ )
      {
         // Only the first Show builds and attaches the form; later calls reuse it.
         if( displaysOptionsForm == null )
         {
            displaysOptionsForm = new DisplaysOptionsForm( args );

            args.DrawArea_.Controls.Add( displaysOptionsForm ); 
         }
         displaysOptionsForm.Show( nodeToShow_ );
      }

      public override 
      void
      Hide( IDBTreeNodeLeaf nodeToHide_ )
      {
         if( displaysOptionsForm != null )
         {
            displaysOptionsForm.Hide( nodeToHide_ );
         }
      }

      public override 
      void
      SetDefaults( IDBTreeNodeLeaf n_ )
      {
		  // Before the first Show there is no page, and nothing to reset.
		  if( displaysOptionsForm != null )
		  {
		     displaysOptionsForm.SetToDefault();
		  }
      }

      internal
      void
      Destroy_DB()
      {
         if( displaysOptionsForm != null )
         {
            displaysOptionsForm.Dispose();
			// Clearing the field lets a later Show build and attach a fresh form instead of
			// reusing the disposed one.
			displaysOptionsForm = null;
         }
      }

      internal static
      void
      Cleanup_DB()
      {
      }

      #endregion
   }
}
